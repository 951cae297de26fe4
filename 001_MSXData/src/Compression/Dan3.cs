namespace MSXData.Compression
{
    public class Dan3 : ICompression
    {
        public byte[] Dest { get; private set; }

        public int Compress(byte[] data)
        {
            throw new System.NotImplementedException();
        }
    }
}
