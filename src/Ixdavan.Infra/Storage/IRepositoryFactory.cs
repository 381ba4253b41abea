namespace Ixdavan.Infra.Storage
{
    /// <summary>
    /// Makes the repositories of one database, each named by its interface.
    /// </summary>
    public interface IRepositoryFactory
    {
        T CreateRepository<T>() where T : class;
    }
}
