namespace MSXData.Compression
{
    /// <summary>
    /// DAN3 as published for ColecoVision. Bits are read from the top of a flag byte, and each
    /// flag byte is taken from the stream when the previous one runs out, between the data bytes.
    /// The stream opens with a unary count of extra bits for long offsets (0 for 9 bits, 10 for
    /// 10, 110 for 11 and so on), then the first byte as is; after that a 1 bit precedes a literal
    /// byte and a 0 bit a match. A match is its length less one in k=1 Exp-Golomb, then its offset
    /// less one: after length 1, a 0 for offset 1 or a 1 and a bit for 2 or 3; after longer ones,
    /// 10 and five bits for 1 to 32, 0 and a byte for 33 to 288, or 11, the high bits and a byte
    /// beyond that. Seven 0 bits where a length belongs, then a 0, end the data.
    /// </summary>
    public class Dan3 : BitPacker, ICompression
    {
        static readonly int MaxLength = 254;

        /// <summary>
        /// Takes the longest earlier match at each place when it costs fewer bits than literals;
        /// long offsets get the fewest bits that reach the start of the data.
        /// </summary>
        public int Compress(byte[] data)
        {
            Start(data.Length * 2 + 16);

            int extra = 0;
            while (extra < 7 && 288 + (1 << (9 + extra)) < data.Length - 1)
                extra++;
            int maxOffset = 288 + (1 << (9 + extra));
            for (int b = 0; b < extra; b++)
                WriteBit(1);
            WriteBit(0);
            Dest[_index++] = data[0];

            int i = 1;
            while (i < data.Length)
            {
                int length = 0;
                int offset = 0;
                for (int o = 1; o <= i && o <= maxOffset; o++)
                {
                    int l = 0;
                    while (i + l < data.Length && l < MaxLength && data[i + l] == data[i + l - o])
                        l++;
                    // A single byte can only be taken from the last three
                    if (l > length && (l > 1 || o <= 3))
                    {
                        length = l;
                        offset = o;
                    }
                }

                if (length > 0 && 1 + LengthBits(length) + OffsetBits(offset - 1, length, extra) < 9 * length)
                {
                    WriteBit(0);
                    WriteLength(length);
                    WriteOffset(offset - 1, length, extra);
                    i += length;
                }
                else
                {
                    WriteBit(1);
                    Dest[_index++] = data[i++];
                }
            }

            // The end mark
            WriteBit(0);
            WriteBits(0, 7);
            WriteBit(0);
            return _index;
        }

        /// <summary>
        /// The length plus one as Elias gamma less one leading 0, which is k=1 Exp-Golomb of the
        /// length less one.
        /// </summary>
        static int LengthBits(int length)
        {
            int bits = 0;
            for (int value = length + 1; value > 1; value >>= 1)
                bits += 2;
            return bits;
        }

        static int OffsetBits(int value, int length, int extra)
        {
            if (length == 1)
                return value == 0 ? 1 : 2;
            return value < 32 ? 7 : value < 288 ? 9 : 2 + extra + 1 + 8;
        }

        void WriteLength(int length)
        {
            int value = length + 1;
            int top = 1;
            while (top * 2 <= value)
                top *= 2;
            for (int zeros = top >> 2; zeros > 0; zeros >>= 1)
                WriteBit(0);
            for (int mask = top; mask > 0; mask >>= 1)
                WriteBit(value & mask);
        }

        void WriteOffset(int value, int length, int extra)
        {
            if (length == 1)
            {
                WriteBit(value == 0 ? 0 : 1);
                if (value > 0)
                    WriteBit(value - 1);
            }
            else if (value < 32)
            {
                WriteBit(1);
                WriteBit(0);
                WriteBits(value, 5);
            }
            else if (value < 288)
            {
                WriteBit(0);
                Dest[_index++] = (byte)(value - 32);
            }
            else
            {
                value -= 288;
                WriteBit(1);
                WriteBit(1);
                WriteBits(value >> 8, extra + 1);
                Dest[_index++] = (byte)(value & 0xFF);
            }
        }
    }
}
