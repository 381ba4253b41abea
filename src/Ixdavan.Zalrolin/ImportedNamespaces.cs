// Namespaces that the usings of 023 (IRemoteZalrolinConnector.cs, PeerCommnadIdContext.cs,
// IRemotePublicCloudReflectionCache.cs) import but that hold no type the first commit uses.
// They are declared empty so those usings resolve; a type added to one later simply joins it.

namespace Ixdavan.Zalrolin.Backup { }
namespace Ixdavan.Zalrolin.Flr { }
namespace Ixdavan.Zalrolin.LicenseManagement { }
namespace Ixdavan.Zalrolin.Commands.DTC { }
namespace Ixdavan.Zalrolin.DBFixer { }
namespace Ixdavan.Zalrolin.EventPosting { }
namespace Ixdavan.Zalrolin.HostControlling { }
namespace Ixdavan.Zalrolin.MaintenanceApi { }
namespace Ixdavan.Zalrolin.Monitoring.Checkpointing.Monitors { }
namespace Ixdavan.Zalrolin.PlatformOperations.Replicator { }
namespace Ixdavan.Zalrolin.Promotion { }
namespace Ixdavan.Zalrolin.RemoteDataAccess { }
namespace Ixdavan.Zalrolin.RemotePairing { }
namespace Ixdavan.Zalrolin.RemoteVisiblePeerHosts { }
namespace Ixdavan.Zalrolin.StoragePoliciesManagement { }
namespace Ixdavan.Zalrolin.Stats { }
namespace Ixdavan.Zalrolin.Restore { }
namespace Ixdavan.Zalrolin.SiteStateKeeping.Health { }
namespace Ixdavan.Zalrolin.Undo { }
namespace Ixdavan.Zalrolin.VeeamIntegration.VraBackupProtectionGroup { }
namespace Ixdavan.Zalrolin.VeeamIntegration.VraRestoreFilesProtectionGroup { }
namespace Ixdavan.Zalrolin.VirtualizationManagerState { }
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.RemoteProfiling { }
namespace Ixdavan.Zalrolin.Common.WebService { }
namespace Ixdavan.Zalrolin.Common.PublicCloud { }
