using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// The answer of SearchDatastoreSubFolders_Task: the reference of the search task.
    /// </summary>
    [XmlRoot("SearchDatastoreSubFolders_TaskResponse", Namespace = "urn:vim25")]
    public class SearchDatastoreSubFolders_TaskResponse
    {
        [XmlElement("returnval", typeof(ManagedObjectReferenceEx))]
        public object Returnval { get; set; }
    }
}
