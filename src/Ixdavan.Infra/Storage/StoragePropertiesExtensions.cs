using Ixdavan.Storage.Sqlite;

namespace Ixdavan.Infra.Storage
{
    public static class StoragePropertiesExtensions
    {
        /// <summary>
        /// The database the properties name, holding the infrastructure's tables.
        /// </summary>
        public static SqliteDatabase CreateInfraDbStorage(this IStorageProperties storageProperties)
        {
            return new SqliteDatabase(storageProperties.DatabasePath, SqliteSchemas.Infra);
        }
    }
}
