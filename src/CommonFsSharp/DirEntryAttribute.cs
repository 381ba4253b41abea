namespace CommonFsSharp
{
    /// <summary>
    /// A special feature found on a directory entry (e.g. a reparse point), shown to the user.
    /// An entry with an attribute that prevents access is not supported.
    /// </summary>
    public class DirEntryAttribute
    {
        public DirEntryAttribute(string name, bool preventsAccess, string value)
        {
            Name = name;
            PreventsAccess = preventsAccess;
            Value = value;
        }

        public string Name { get; }

        public bool PreventsAccess { get; }

        public string Value { get; }

        public override string ToString()
        {
            return $"{Name}: {Value}";
        }
    }
}
