namespace XfsSharp.Inode
{
    /// <summary>
    /// How an inode's data fork holds its data (di_format).
    /// </summary>
    public enum InodeFormat : byte
    {
        Device = 0,
        Local = 1,
        Extents = 2,
        Btree = 3,
        Uuid = 4
    }
}
