/*
 * Holds the common identity of an inventory entity: its managed object reference, name, parent and
 * parent folder. All four are set once in the constructor and are read-only afterwards. The
 * derived entity information types pass these four values through to it.
 */
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    public class BasicEntityInformation
    {
        public ManagedObjectReference Mor { get; private set; }

        public ManagedObjectReference ParentFolder { get; private set; }

        public ManagedObjectReference Parent { get; private set; }

        public string Name { get; private set; }

        public BasicEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference parent, string name)
        {
            Mor = mor;
            ParentFolder = parentFolder;
            Parent = parent;
            Name = name;
        }
    }
}
