namespace MSXData.Compression
{
    /// <summary>
    /// The run-length format that ColecoVision and MSX tools unpack: a byte of 0 to 127 is
    /// followed by that many plus one bytes to copy, a byte of 128 to 254 by one byte to repeat
    /// (its low seven bits plus one) times, and 255 ends the data.
    /// </summary>
    public class RLE : ICompression
    {
        public byte[] Dest { get; private set; }

        int _index;

        /// <summary>
        /// Runs of three or more bytes become repeats; everything else is copied in blocks of up
        /// to 128 bytes.
        /// </summary>
        public int Compress(byte[] data)
        {
            Dest = new byte[data.Length + data.Length / 128 + 2];
            _index = 0;
            int start = 0;
            int i = 0;
            while (i < data.Length)
            {
                int run = 1;
                while (i + run < data.Length && run < 127 && data[i + run] == data[i])
                    run++;

                if (run >= 3)
                {
                    WriteCopy(data, start, i);
                    Dest[_index++] = (byte)(0x80 + run - 1);
                    Dest[_index++] = data[i];
                    i += run;
                    start = i;
                }
                else
                {
                    i++;
                    if (i - start == 128)
                    {
                        WriteCopy(data, start, i);
                        start = i;
                    }
                }
            }
            WriteCopy(data, start, i);
            Dest[_index++] = 0xFF;
            return _index;
        }

        /// <summary>
        /// Writes the bytes from start up to end as one copy block, if there are any.
        /// </summary>
        void WriteCopy(byte[] data, int start, int end)
        {
            if (end == start)
                return;
            Dest[_index++] = (byte)(end - start - 1);
            for (int a = start; a < end; a++)
                Dest[_index++] = data[a];
        }
    }
}
