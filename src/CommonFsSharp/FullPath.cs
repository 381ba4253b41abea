namespace CommonFsSharp
{
    /// <summary>
    /// Where an entry sits in its file system: the folder above it and its own name.
    /// </summary>
    public class FullPath
    {
        public string EntryName { get; set; }

        public string ParentFolderPath { get; set; }

        public string PhysicalPath { get; set; }

        public override string ToString()
        {
            return System.IO.Path.Combine(ParentFolderPath ?? string.Empty, EntryName ?? string.Empty);
        }
    }
}
