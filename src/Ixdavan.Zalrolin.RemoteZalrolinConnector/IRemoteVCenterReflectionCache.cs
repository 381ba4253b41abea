using System.Collections.Generic;
using Ixdavan.Infra.IO.Compression;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// In order to replace the data contract serializer for CallContext serialization,
    /// remote methods accepting / returning any non-remotable, non-serializable argument,
    /// must use a binary serializable contract. For more info see IxdavanMarshalByRefObject.
    /// </summary>
    public interface IRemoteVCenterReflectionCache : IPing
    {
        /// <summary>
        /// With the flag set, waits for the first reflection to be built.
        /// </summary>
        ZippedObject<DatacenterFolderReflection> GetCachedLocalReflectionBinary(bool waitForFirstReflection);

        void SetLocalCachedReflectionInRemoteBinary(SiteIdentifier peerSiteIdentifier, ZippedObject<DatacenterFolderReflection> localCachedReflection);

        /// <summary>
        /// Sends only the changed entities rather than the whole reflection.
        /// </summary>
        bool SendChangesToRemoteSiteBinary(SiteIdentifier peerSiteIdentifier, List<ZippedObject<BaseVCenterEntityReflection>> changedReflectionObjects);

        void SetRemoteReflectionScan();
    }
}
