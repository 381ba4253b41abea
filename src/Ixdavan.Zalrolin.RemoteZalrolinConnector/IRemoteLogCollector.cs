using System.IO;
using System.ServiceModel;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// The only contract here with no namespace set, so it uses the WCF default.
    /// </summary>
    [ServiceContract]
    public interface IRemoteLogCollector
    {
        /// <summary>
        /// Starts collecting logs to files.
        /// </summary>
        /// <param name="collectionRequest"><see cref="LogCollectionRequest"/> containing the request
        /// for starting a log collection.</param>
        /// <returns>The <see cref="LogCollectionIdentifier"/> of the started collection.</returns>
		[OperationContract]
        [FaultContract(typeof(IxdavanException))]
        LogCollectionIdentifier CollectLogsForCurrentSite(LogCollectionRequest collectionRequest);

        /// <summary>
        /// Returns the progress of the collection with the given id
        /// </summary>
        /// <param name="id">
        /// <see cref="LogCollectionIdentifier"/> used to uniquely identify the collection.
        /// </param>
        /// <exception cref="IxdavanException">
        /// If the collection was not found on the site.
        /// </exception>
		[OperationContract]
        [FaultContract(typeof(IxdavanException))]
        LogCollectionProgressResult GetLogCollectionProgress(LogCollectionIdentifier id);

        /// <summary>
        /// Returns the bundle report of the site.
        /// </summary>
        /// <param name="id">The id of the log collection</param>
        /// <returns>The report of the site.</returns>
		[OperationContract]
        [FaultContract(typeof(IxdavanException))]
        string GetSiteCollectionReport(LogCollectionIdentifier id);

        /// <summary>
        /// Get the log bundle signature.
        /// </summary>
        /// <param name="logCollectionIdentifier">
        /// The identifier of the collection.
        /// </param>
        /// <returns>The log bundle signature.</returns>
		[OperationContract]
        [FaultContract(typeof(IxdavanException))]
        byte[] GetSiteCollectionSignature(LogCollectionIdentifier logCollectionIdentifier);

        /// <summary>
        /// Gets a value indicating whether the current site is allowed to collect from his peer.
        /// Allowed to collect means:
        /// Maintenance is activated, and user authentication is valid.
        /// Or: The site is a pair of the current site.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsAllowedToCollectFromThisPeer();

        /// <summary>
        /// Abort local collection if running
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void AbortLocalCollectionIfRunning();

        /// <summary>
        /// If local collection running
        /// </summary>
        /// <returns>true if running</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsLocalCollectionCurrentlyRunning();

        /// <summary>
        /// Get bundle size in bytes
        /// </summary>
        /// <param name="logCollectionIdentifier">the identifier of the bundle</param>
        /// <returns>length in bytes</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ulong GetBundleSizeInBytes(LogCollectionIdentifier logCollectionIdentifier);

        /// <summary>
        /// Determine if the user can upload logs to the current site.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool CurrentSiteValidationFreeSpace(int desireSizeInMB);

        /// <summary>
        /// Downloads a log package
        /// </summary>
        Stream DownloadLogPackage(LogCollectionIdentifier logCollectionIdentifier);
    }
}
