using CommonFsSharp.Streams;

namespace CommonFsSharp
{
    /// <summary>
    /// Base of the file systems' files: hands out the content only when it is available.
    /// </summary>
    public abstract class CommonFile
    {
        public abstract string Name { get; }

        public abstract FileFlags Flags { get; }

        public abstract bool IsContentAvailable { get; }

        /// <summary>
        /// Why the content is not available; called only when it is not.
        /// </summary>
        protected abstract string GetContentUnavailabilityReason();

        protected abstract FsStream GetDataStreamCore();

        public FsStream GetDataStream()
        {
            EnsureContentAvailable();
            return GetDataStreamCore();
        }

        protected void EnsureContentAvailable()
        {
            if (!IsContentAvailable)
            {
                throw new FileContentUnavailableException($"Content of {Name} is not available: {GetContentUnavailabilityReason()}");
            }
        }
    }
}
