using Ixdavan.Infra.Storage;

namespace Ixdavan.Vba.BlocksCache.Vra.Connector
{
    /// <summary>
    /// The connections of this backup appliance to the VRAs, known by the appliance's connection
    /// id.
    /// </summary>
    public class VbaVraConnectorsPool
    {
        private readonly IRepositoryFactory m_repositoryFactory;

        public VbaVraConnectorsPool(string connectionId, IRepositoryFactory repositoryFactory)
        {
            ConnectionId = connectionId;
            m_repositoryFactory = repositoryFactory;
        }

        public string ConnectionId { get; }

        /// <summary>
        /// The appliance's id towards the VRAs: its host name and port.
        /// </summary>
        public static string CalculateConnectionId(string hostName, int port)
        {
            return $"{hostName}:{port}";
        }
    }
}
