namespace Ixdavan.Storage.Sqlite
{
    /// <summary>
    /// The tables each schema holds; created when missing.
    /// </summary>
    public static class SqliteSchemas
    {
        /// <summary>
        /// The replication manager's tables.
        /// </summary>
        public static readonly string[] Zalrolin =
        {
            "CREATE TABLE IF NOT EXISTS vpg_backup_jobs (id TEXT PRIMARY KEY, vpg_id TEXT NOT NULL, data TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS vm_backup_jobs (id TEXT PRIMARY KEY, parent_id TEXT NOT NULL, data TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS volume_backup_jobs (id TEXT PRIMARY KEY, parent_id TEXT NOT NULL, data TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS data_pool_ownership (repository_id TEXT NOT NULL, pool_id TEXT NOT NULL, PRIMARY KEY (repository_id, pool_id))",
            "CREATE TABLE IF NOT EXISTS backup_targets (id TEXT PRIMARY KEY, data TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS backup_target_default (slot INTEGER PRIMARY KEY CHECK (slot = 0), repository_id TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS peer_backup_targets (id TEXT PRIMARY KEY, owners TEXT NOT NULL, is_default INTEGER NOT NULL, data TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS protection_groups (id TEXT PRIMARY KEY, data TEXT NOT NULL)"
        };

        /// <summary>
        /// The infrastructure's tables: the tweaks, one value by key, and the passwords of the
        /// product's certificates.
        /// </summary>
        public static readonly string[] Infra =
        {
            "CREATE TABLE IF NOT EXISTS tweaks (key TEXT PRIMARY KEY, value TEXT NOT NULL)",
            "CREATE TABLE IF NOT EXISTS certificates (type TEXT PRIMARY KEY, password TEXT NOT NULL)"
        };
    }
}
