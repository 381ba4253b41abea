/*
 * Defines the SOAP operations used against vCenter for host lockdown mode, datastore path
 * conversion, raw property retrieval and datastore sub-folder searches. The methods take and
 * return managed object references. GetSoapDynamicProperty exposes the raw XML of a property
 * result, and GetMorefFromSoapResult can turn that result back into a reference.
 */
using System.Collections.Generic;
using VCenterSoapSDK.Entities;
using Vim25Api;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using LockdownMode = Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.LockdownMode;

namespace VCenterConnectionLayer
{
    public interface IVimSoapService
    {
        void SetLockdownMode(ManagedObjectReference host, LockdownMode mode);

        LockdownMode GetLockdownMode(ManagedObjectReference host);

        string ConvertFriendlyPathToUuidPath(ManagedObjectReference datacenterMoref, string fullPath);

        DynamicPropertyType GetSoapDynamicProperty(ManagedObjectReference moref, string property);

        List<HostDatastoreBrowserSearchResultsEx> GetDatastoreBrowserSearchResults(ManagedObjectReference taskMoref);

        ManagedObjectReference GetMorefFromSoapResult(DynamicPropertyType property);

        ManagedObjectReference SearchDatastoreSubFolder(
            ManagedObjectReference browser,
            string datastoreName,
            string matchPattern = null);
    }
}
