namespace MSXData.Compression
{
    /// <summary>
    /// Packed output whose bits are written from the top of flag bytes, each flag byte taking its
    /// place in the stream, between the data bytes, when the previous one is full (as Pletter and
    /// Dan3 store them).
    /// </summary>
    public abstract class BitPacker
    {
        public byte[] Dest { get; protected set; }

        protected int _index;
        int _bitIndex;
        int _bitMask;

        /// <summary>
        /// Starts an empty output of the given size.
        /// </summary>
        protected void Start(int size)
        {
            Dest = new byte[size];
            _index = 0;
            _bitMask = 0;
        }

        protected void WriteBits(int value, int size)
        {
            for (int b = size - 1; b >= 0; b--)
                WriteBit((value >> b) & 1);
        }

        protected void WriteBit(int value)
        {
            if (_bitMask == 0)
            {
                _bitMask = 128;
                _bitIndex = _index;
                Dest[_index++] = 0;
            }
            if (value != 0)
                Dest[_bitIndex] |= (byte)_bitMask;
            _bitMask >>= 1;
        }
    }
}
