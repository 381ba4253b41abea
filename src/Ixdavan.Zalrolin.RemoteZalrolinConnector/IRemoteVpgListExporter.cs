/*
 * Declares one call, on top of IPing, that returns a text summary for a collection of protection
 * group identifiers.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteVpgListExporter : IPing
    {
        /// <returns>Multi-line string.</returns>
        string GetVpgsTextSummary(ICollection<ProtectionGroupIdentifier> protectionGroupIdentifiers);
    }
}
