// Stand-in for SvcConnectionV25 of VMware's vSphere SDK samples (AppUtil): holds the vim25 client,
// the service instance reference and the service content of one connection. Written from the
// callers in src/VCenterConnectionLayer.
namespace Vim25Api
{
    public class SvcConnectionV25
    {
        public SvcConnectionV25(string svcRefVal)
        {
            ServiceRef = new ManagedObjectReference { type = "ServiceInstance", Value = svcRefVal };
        }

        /// <summary>
        /// The vim25 client; null until connected and after disconnecting.
        /// </summary>
        public VimService Service { get; internal set; }

        public ServiceContent ServiceContent { get; internal set; }

        public ManagedObjectReference ServiceRef { get; private set; }

        /// <summary>
        /// The root folder of the inventory.
        /// </summary>
        public ManagedObjectReference Root
        {
            get { return ServiceContent != null ? ServiceContent.rootFolder : null; }
        }
    }
}
