using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// A retrieved object and its properties.
    /// </summary>
    public class ObjectContentEx
    {
        [XmlElement("obj")]
        public ManagedObjectReferenceEx obj { get; set; }

        [XmlElement("propSet")]
        public DynamicPropertyEx[] propSet { get; set; }
    }
}
