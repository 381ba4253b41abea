namespace Ixdavan.HyperVAgent.Service
{
    /// <summary>
    /// The site's service the Hyper-V host agents reach over Web API.
    /// </summary>
    public interface IHyperVWebApiAgentService
    {
        void Ping();
    }
}
