/*
 * Picks one of two static tables from the schema type. Each table maps a repository interface to a
 * constructor. The factory also opens one SqliteDatabase with the matching schema.
 * CreateRepository looks up the requested interface and builds a new repository on that database
 * with each call. Asking for an interface that is not in the table throws NotSupportedException.
 * The Infra table has no entries, so a factory for the Infra schema makes no repositories.
 */
using System;
using System.Collections.Generic;
using Ixdavan.Infra.Storage;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Storage.Sqlite;

namespace Ixdavan.Storage.Factory
{
    /// <summary>
    /// Makes the repositories of the database the storage properties name, on SQLite. The schema
    /// type says which tables the database holds and so which repositories can be made.
    /// </summary>
    public class RepositoryFactory : IRepositoryFactory
    {
        private static readonly Dictionary<Type, Func<SqliteDatabase, object>> s_zalrolinRepositories = new Dictionary<Type, Func<SqliteDatabase, object>>
        {
            { typeof(IBackupJobStorageRepository), database => new BackupJobStorageRepository(database) },
            { typeof(IDataPoolOwnershipRepository), database => new DataPoolOwnershipRepository(database) },
            { typeof(IBackupTargetRepository), database => new BackupTargetRepository(database) },
            { typeof(IPeerSiteBackupTargetRepository), database => new PeerSiteBackupTargetRepository(database) },
            { typeof(IProtectionGroupRepository), database => new ProtectionGroupRepository(database) }
        };

        private static readonly Dictionary<Type, Func<SqliteDatabase, object>> s_infraRepositories = new Dictionary<Type, Func<SqliteDatabase, object>>();

        private readonly SqliteDatabase m_database;
        private readonly Dictionary<Type, Func<SqliteDatabase, object>> m_repositories;

        public RepositoryFactory(IStorageProperties storageProperties, SchemaType schemaType)
        {
            SchemaType = schemaType;
            // Any schema type other than Infra gets the Zalrolin table and schema.
            bool isInfra = schemaType == SchemaType.Infra;
            m_repositories = isInfra ? s_infraRepositories : s_zalrolinRepositories;
            m_database = new SqliteDatabase(storageProperties.DatabasePath, isInfra ? SqliteSchemas.Infra : SqliteSchemas.Zalrolin);
        }

        public SchemaType SchemaType { get; }

        public T CreateRepository<T>() where T : class
        {
            // The lookup is by exact type, so only interfaces work.
            // CreateRepository<BackupTargetRepository>() throws, while
            // CreateRepository<IBackupTargetRepository>() succeeds.
            if (!m_repositories.TryGetValue(typeof(T), out var create))
            {
                throw new NotSupportedException($"no {typeof(T).Name} in the {SchemaType} schema");
            }

            // Each call makes a new repository object, and all of them share m_database.
            return (T)create(m_database);
        }
    }
}
