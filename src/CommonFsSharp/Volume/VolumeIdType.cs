namespace CommonFsSharp.Volume
{
    public enum VolumeIdType
    {
        Unknown,
        Mbr,
        Gpt,
        Raw,
        // represents a given volume in a system which was assigned Id by us
        Logical,
    }
}
