/*
 * Registers four boolean switches of the file-system readers in the tweaks store, each under its
 * own key with a default and a description. It keeps a reference to each switch for callers to
 * read.
 */
namespace CommonFsSharp
{
    using Ixdavan.Infra.Configuration.Tweaks;

    /// <summary>
    /// Switches of the file-system readers.
    /// </summary>
    public sealed class FsSharpTweaksRepository : TweaksRepositoryBase
    {
        public TweakRef<bool> FsSharpNtfsExtraVerification { get; }

        public TweakRef<bool> GetFileSizeFromFs { get; }

        public TweakRef<bool> FsSharpNtfsIgnoreUnsupportedJournalOps { get; }

        public TweakRef<bool> DisableJournalProcessing { get; }

        /// <summary>
        /// The same store is given to the base class and used to register each switch.
        /// </summary>
        public FsSharpTweaksRepository(ITweaksStore store) : base(store)
        {
            this.FsSharpNtfsExtraVerification = store.RegisterTweak("t_fsSharpNtfsExtraVerification", false, "Verify NTFS structures beyond what reading needs");
            // Defaults to true; the other three switches default to false.
            this.GetFileSizeFromFs = store.RegisterTweak("t_getFileSizeFromFs", true, "Take a file's size from its data attribute rather than its directory entry");
            this.FsSharpNtfsIgnoreUnsupportedJournalOps = store.RegisterTweak("t_fsSharpNtfsIgnoreUnsupportedJournalOps", false, "Skip NTFS journal operations the replay does not support");
            this.DisableJournalProcessing = store.RegisterTweak("t_disableJournalProcessing", false, "Open NTFS volumes without replaying their journal");
        }
    }
}
