using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// One entry a datastore search found: its path (on vSAN the folder's object id) and its
    /// friendly name.
    /// </summary>
    public class FileFolderInfoEx
    {
        [XmlElement("path")]
        public string Path { get; set; }

        [XmlElement("friendlyName")]
        public string FriendlyName { get; set; }
    }
}
