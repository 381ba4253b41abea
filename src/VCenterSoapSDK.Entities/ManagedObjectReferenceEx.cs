using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// A managed object reference as the raw SOAP messages carry it: the type as an attribute, the
    /// id as the element's text.
    /// </summary>
    public class ManagedObjectReferenceEx
    {
        [XmlAttribute("type")]
        public string type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
