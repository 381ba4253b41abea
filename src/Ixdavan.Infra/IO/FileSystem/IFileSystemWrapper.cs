using System;

namespace Ixdavan.Infra.IO.FileSystem
{
    /// <summary>
    /// The file system, behind an interface.
    /// </summary>
    public interface IFileSystemWrapper
    {
    }
}
