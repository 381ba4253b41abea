/*
 * Declares an operation that dumps recorded content.
 */
namespace CommonFsSharp.Recorder
{
    public interface ISnifferRecorder
    {
        void DumpContent();
    }
}
