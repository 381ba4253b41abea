/*
 * Declares a single read-only string, ErrorText, for implementers to provide.
 */
namespace VolumeFsSharp.UnsupportedFilesystems
{
    public interface IUnsupportedFileSystem
    {
        string ErrorText { get; }
    }
}
