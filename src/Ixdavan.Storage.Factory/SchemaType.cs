namespace Ixdavan.Storage.Factory
{
    /// <summary>
    /// Which set of tables a database holds: SQLite the replication manager's, Infra the
    /// infrastructure's own.
    /// </summary>
    public enum SchemaType
    {
        SQLite,
        Infra
    }
}
