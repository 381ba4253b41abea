namespace Ixdavan.Infra.Storage
{
    /// <summary>
    /// Where the program's database is.
    /// </summary>
    public interface IStorageProperties
    {
        /// <summary>
        /// Full path of the database file.
        /// </summary>
        string DatabasePath { get; }
    }
}
