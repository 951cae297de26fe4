namespace MSXData.FileFormat
{
    /// <summary>
    /// A file of another tool that can be read into sprites, tilesets and screen layouts.
    /// </summary>
    public interface IFileFormat
    {
        bool Load(string filename);
    }
}
