namespace MSXData.Compression
{
    /// <summary>
    /// A packer for export: Compress returns the count of packed bytes, which stand at the start
    /// of Dest.
    /// </summary>
    public interface ICompression
    {
        byte[] Dest { get; }

        int Compress(byte[] data);
    }
}
