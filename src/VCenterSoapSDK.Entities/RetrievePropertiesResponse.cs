using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// The answer of the property collector's RetrieveProperties.
    /// </summary>
    [XmlRoot("RetrievePropertiesResponse", Namespace = "urn:vim25")]
    public class RetrievePropertiesResponse
    {
        [XmlElement("returnval")]
        public ObjectContentEx[] returnval { get; set; }
    }
}
