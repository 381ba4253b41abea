/*
 * Contract returning the VM credential alias settings kept on a site.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Credentials;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteCredentialsManager : IPing
    {
        ICollection<CredentialsAliasSettings> GetVMCredentials();
    }
}
