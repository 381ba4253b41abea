using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Preseed
{
    /// <summary>
    /// Files and sub-folders of a datastore folder.
    /// </summary>
    [DataContract]
    public class VmdkFolderContent
    {
    }
}
