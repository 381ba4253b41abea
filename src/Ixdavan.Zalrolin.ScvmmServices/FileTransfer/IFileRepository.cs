namespace Ixdavan.Zalrolin.ScvmmServices.FileTransfer
{
    /// <summary>
    /// The files the site offers the hosts, by name.
    /// </summary>
    public interface IFileRepository
    {
        /// <summary>
        /// Offers the local file under the name; a later add of the name replaces it.
        /// </summary>
        void AddFile(string fileName, string localPath);

        /// <summary>
        /// The local path of the file offered under the name, or null.
        /// </summary>
        string GetFilePath(string fileName);
    }
}
