using System.Collections.Generic;
using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// The result of a finished datastore search task: one result per folder searched.
    /// </summary>
    [XmlRoot("result", Namespace = "urn:vim25")]
    public class HostDatastoreResultCollector
    {
        [XmlElement("HostDatastoreBrowserSearchResults")]
        public List<HostDatastoreBrowserSearchResultsEx> HostDatastoreBrowserSearchResults { get; set; }
    }
}
