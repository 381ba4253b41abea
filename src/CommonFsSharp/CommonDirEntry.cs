using System.Collections.Generic;
using System.Linq;
using CommonFsSharp.Interfaces;

namespace CommonFsSharp
{
    /// <summary>
    /// Base of the file systems' directory entries: keeps the entry's special attributes and
    /// refuses access when one of them prevents it.
    /// </summary>
    public abstract class CommonDirEntry
    {
        private readonly List<DirEntryAttribute> m_attributes = new List<DirEntryAttribute>();

        public abstract bool IsFile { get; }

        public abstract string Name { get; }

        public abstract IFile AsFile();

        public DirEntryAttribute[] SpecialAttributes => m_attributes.ToArray();

        public bool IsSupported => m_attributes.All(attribute => !attribute.PreventsAccess);

        protected void AddDirEntryAttribute(DirEntryAttribute attribute)
        {
            m_attributes.Add(attribute);
        }

        protected void EnsureFeaturesSupport()
        {
            if (!IsSupported)
            {
                throw new FileContentUnavailableException($"{Name} has unsupported features: {string.Join(", ", m_attributes.Where(attribute => attribute.PreventsAccess))}");
            }
        }
    }
}
