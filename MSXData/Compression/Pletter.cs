namespace MSXData.Compression
{
    /// <summary>
    /// Pletter 0.5 as unpacked on MSX. Bits are read from the top of a flag byte, and each flag
    /// byte is taken from the stream when the previous one runs out, between the data bytes. The
    /// stream opens with three bits giving the mode (how many extra bits long offsets carry), then
    /// the first byte as is; after that a 0 bit precedes a literal byte and a 1 bit a match. A
    /// match is its length less one in interlaced Elias gamma (a 1 and the next bit for each bit
    /// after the leading one, then a 0), then its offset less one as a byte; when that byte's top
    /// bit is set in modes 1 to 5, mode + 1 more bits follow. A length of 17 bits ends the data.
    /// </summary>
    public class Pletter : BitPacker, ICompression
    {
        /// <summary>
        /// The longest offset each mode can reach.
        /// </summary>
        static readonly int[] MaxOffset = { 256, 640, 1152, 2176, 4224, 8320 };

        /// <summary>
        /// Packs the data in every mode and keeps the shortest result.
        /// </summary>
        public int Compress(byte[] data)
        {
            byte[] best = null;
            int bestLength = int.MaxValue;
            for (int mode = 0; mode < MaxOffset.Length; mode++)
            {
                int length = Pack(data, mode);
                if (length < bestLength)
                {
                    best = Dest;
                    bestLength = length;
                }
            }
            Dest = best;
            return bestLength;
        }

        /// <summary>
        /// Takes the longest earlier match at each place when it costs fewer bits than literals.
        /// </summary>
        int Pack(byte[] data, int mode)
        {
            Start(data.Length * 2 + 16);
            WriteBits(mode, 3);
            Dest[_index++] = data[0];

            int i = 1;
            while (i < data.Length)
            {
                int length = 0;
                int offset = 0;
                for (int o = 1; o <= i && o <= MaxOffset[mode]; o++)
                {
                    int l = 0;
                    while (i + l < data.Length && l < 65536 && data[i + l] == data[i + l - o])
                        l++;
                    if (l > length)
                    {
                        length = l;
                        offset = o;
                    }
                }

                if (length >= 2 && 1 + GammaBits(length - 1) + OffsetBits(offset - 1, mode) < 9 * length)
                {
                    WriteBit(1);
                    WriteGamma(length - 1);
                    WriteOffset(offset - 1, mode);
                    i += length;
                }
                else
                {
                    WriteBit(0);
                    Dest[_index++] = data[i++];
                }
            }

            // The end mark: a match whose length runs past 16 bits
            WriteBit(1);
            for (int b = 0; b < 16; b++)
            {
                WriteBit(1);
                WriteBit(0);
            }
            return _index;
        }

        static int GammaBits(int value)
        {
            int bits = 1;
            for (; value > 1; value >>= 1)
                bits += 2;
            return bits;
        }

        static int OffsetBits(int value, int mode)
        {
            return (value < 128 || mode == 0) ? 8 : 8 + mode + 1;
        }

        void WriteGamma(int value)
        {
            int top = 1;
            while (top * 2 <= value)
                top *= 2;
            for (int mask = top >> 1; mask > 0; mask >>= 1)
            {
                WriteBit(1);
                WriteBit(value & mask);
            }
            WriteBit(0);
        }

        /// <summary>
        /// Offsets under 128 take the byte alone; beyond that the byte holds the low seven bits of
        /// (value - 128) with its top bit set, and the bits above follow in the flag bits.
        /// </summary>
        void WriteOffset(int value, int mode)
        {
            if (value < 128 || mode == 0)
            {
                Dest[_index++] = (byte)value;
                return;
            }
            value -= 128;
            Dest[_index++] = (byte)(0x80 | (value & 0x7F));
            WriteBits(value >> 7, mode + 1);
        }
    }
}
