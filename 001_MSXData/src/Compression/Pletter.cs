namespace MSXData.Compression
{
    public class Pletter : ICompression
    {
        public byte[] Dest { get; private set; }

        public int Compress(byte[] data)
        {
            throw new System.NotImplementedException();
        }
    }
}
