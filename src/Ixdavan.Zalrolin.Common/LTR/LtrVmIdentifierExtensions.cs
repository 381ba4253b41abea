using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Common.LTR
{
    public static class LtrVmIdentifierExtensions
    {
        /// <summary>
        /// The LTR identifier of a VM carries the VM's own id, so all backups of the VM share it.
        /// </summary>
        public static LtrVmIdentifier ToLtrVmIdentifier(this VMIdentifier vmIdentifier)
        {
            return new LtrVmIdentifier(vmIdentifier.Id);
        }
    }
}
