namespace Ixdavan.VbaComm.ServiceContract
{
    /// <summary>
    /// The backup appliance's VM-based file-level restore service.
    /// </summary>
    public interface IJflrVmBasedManager
    {
    }
}
