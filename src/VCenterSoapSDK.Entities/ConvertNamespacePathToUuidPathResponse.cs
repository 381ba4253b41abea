using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// The answer of ConvertNamespacePathToUuidPath: the datastore path with the folder's uuid.
    /// </summary>
    [XmlRoot("ConvertNamespacePathToUuidPathResponse", Namespace = "urn:vim25")]
    public class ConvertNamespacePathToUuidPathResponse
    {
        [XmlElement("returnval")]
        public string Returnval { get; set; }
    }
}
