/*
 * Declares VRA lookups on top of IPing: the VRA VM for one host, a lenient batch lookup returning
 * a host-to-VM dictionary, connection-settings removal, and the VRA and disk box VM list.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteVraAddressTracker : IPing
    {
        VMIdentifier GetVraVMIdentifierForHost(HostIdentifier host);
        Dictionary<HostIdentifier, VMIdentifier> GetVraVMIdentifierForHostsLenient(ICollection<HostIdentifier> hosts);
        void RemoveConnectionSettingsForHost(HostIdentifier host);

        List<VMIdentifier> GetVraAndDiskBoxVmListForCurrentSite();
    }
}
