using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// One property of a retrieved object; val holds the raw XML nodes of the value (its xsi:type
    /// attribute, then its attributes, child elements or text).
    /// </summary>
    public class DynamicPropertyEx
    {
        [XmlElement("name")]
        public string name { get; set; }

        [XmlElement("val")]
        public object val { get; set; }
    }
}
