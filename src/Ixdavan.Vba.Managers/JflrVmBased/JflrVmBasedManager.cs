using Ixdavan.VbaComm.ServiceContract;

namespace Ixdavan.Vba.Managers.JflrVmBased
{
    /// <summary>
    /// The VM-based file-level restore service and its downloads.
    /// </summary>
    public class JflrVmBasedManager : IJflrVmBasedManager, IJFlrDownloadManager
    {
    }
}
