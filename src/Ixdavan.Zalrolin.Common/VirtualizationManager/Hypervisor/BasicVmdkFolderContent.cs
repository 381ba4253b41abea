using System.Collections.Generic;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// The sub-folders and disk files of a datastore folder; empty when the folder has none.
    /// </summary>
    public class BasicVmdkFolderContent
    {
        public BasicVmdkFolderContent()
            : this(new List<string>(), new List<BasicFileAndSize>())
        {
        }

        public BasicVmdkFolderContent(List<string> subFolders, List<BasicFileAndSize> files)
        {
            SubFolders = subFolders;
            Files = files;
        }

        public List<string> SubFolders { get; private set; }
        public List<BasicFileAndSize> Files { get; private set; }
    }
}
