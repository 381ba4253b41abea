using System.Collections.Generic;
using System.Xml.Serialization;

namespace VCenterSoapSDK.Entities
{
    /// <summary>
    /// The entries a datastore search found in one folder.
    /// </summary>
    public class HostDatastoreBrowserSearchResultsEx
    {
        [XmlElement("folderPath")]
        public string FolderPath { get; set; }

        [XmlElement("file")]
        public List<FileFolderInfoEx> File { get; set; }
    }
}
