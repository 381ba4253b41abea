using System;

namespace CommonFsSharp
{
    /// <summary>
    /// A partition's metadata does not describe the file system asked for.
    /// </summary>
    public class BadPartitionMetadata : Exception
    {
        public BadPartitionMetadata(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A file's content cannot be read.
    /// </summary>
    public class FileContentUnavailableException : Exception
    {
        public FileContentUnavailableException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A boot record (MBR) is not valid.
    /// </summary>
    public class BootRecordParseException : Exception
    {
        public BootRecordParseException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A read ran past the end of the content.
    /// </summary>
    public class FsSharpReachedEndOfContentException : Exception
    {
        public FsSharpReachedEndOfContentException(string message) : base(message)
        {
        }
    }
}
