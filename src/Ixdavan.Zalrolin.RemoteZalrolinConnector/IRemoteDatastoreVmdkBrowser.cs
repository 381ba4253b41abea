/*
 * WCF contract for browsing VMDK files and folders on the local site and checking whether a
 * preseed disk file exists there. Browsing works either by an organization-based request or by a
 * VCD owner request, and each returns a VmdkFolderContent. Every operation declares
 * IxdavanException as its fault, and Ping is inherited.
 */
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Preseed;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteDatastoreVmdkBrowser : IPing
    {
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VmdkFolderContent GetFilesAndSubFoldersForLocalSiteByZorg(RequestForBrowsingByZorg requestForBrowsingByZorg);
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VmdkFolderContent GetFilesAndSubFoldersVirtualizedForVcdByOwnerForLocalSite(RequestForBrowsingForVcdByOwner requestForBrowsingForVcdByOwner);
        /// <summary>
        /// Answers only yes or no, given the disk, the search flags, the organization and the
        /// protected VM.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool CheckIfPreseedFileExistsLocally(SpecificDisk specificDisk, ExistingDiskSearchFlags searchFlags,
            IxdavanOrganizationIdentifier ixdavanOrganizationIdentifier, VMIdentifier protectedVmId);
    }
}
