// Namespaces and static classes that the usings of 008 (Basics.cs, Basics.VmPowerAndSnapshots.cs,
// Basics.DatastoreFiles.cs, Basics.TasksAndPlugin.cs, Basics.GuestOperationsAndNetworking.cs,
// Basics.StatisticsVsanAndReIp.cs) import but that hold nothing the first commit uses.
// They are declared empty so those usings resolve; a type added to one later simply joins it.

namespace Ixdavan.Infra.Diagnostics.Tracing { }
namespace Ixdavan.Zalrolin.StorageLayer { }
namespace Ixdavan.Zalrolin.Common.Concurrency { }
namespace Ixdavan.Zalrolin.Common.CheckpointEngine { }
namespace Ixdavan.Zalrolin.Common.StorageInterfaces { }
namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Monitoring { }
namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenterConnectionLayer { }
namespace Vim25Api.Sms { }
namespace Vim25Service { }
namespace VimSoapVirtualDiskManagerShim { }
namespace VCenterConnectionLayer.Abstractions { }

namespace VCenterConnectionLayer
{
    /// <summary>
    /// Task helpers of vCenter 4.0 (Basics.VmPowerAndSnapshots.cs imports them statically; none is called).
    /// </summary>
    public static class VCTasksUtilFor40
    {
    }

    /// <summary>
    /// Deployer of token-exchanged sessions (Basics.VmPowerAndSnapshots.cs imports it statically; nothing of it is called).
    /// </summary>
    public static class TokenExchangedDeployer
    {
    }
}
