using System;
using CommonFsSharp;

namespace NtfsSharp
{
	/// <summary>
	/// Represents a class that represents settings (=controllers) that influence the ntfs file system processing.
	/// 
	/// Usage:
	/// - Have an instance of this class to pass to the NTFS file system provider.
	/// - A copy can be constructed when passing additional information 
	/// via one of the constructors below.
	/// </summary>
	[Serializable]
	public sealed class NtfsSettings : FileSystemSettings
	{

		/// <summary>
		/// A predefined instance.
		/// 
		/// Use this to get the default settings, then create a copy using a constructor, 
		/// and set parameters you want to tweak to control the ongoing file system processing.
		/// </summary>
		public static NtfsSettings Default { get { return s_default; } }
		/// <summary>
		/// Journal replay is on by default, and both unsupported operations and redo/undo
		/// mismatches fail hard.
		/// </summary>
		private static readonly NtfsSettings s_default = new NtfsSettings(FileSystemSettings.Default)
		{
			IgnoreUnsupportedJournalOps = false,
			DisableJournalProcessing = false,
			IgnoreRedoUndoMismatches = false
		};

		/// <summary>
		/// Copy constructor
		/// </summary>
		public NtfsSettings(NtfsSettings other)
			: this((FileSystemSettings)other)
		{
			// DisableJournalProcessing is already copied by the chained base-typed constructor.
			this.IgnoreRedoUndoMismatches = other.IgnoreRedoUndoMismatches;
			this.IgnoreUnsupportedJournalOps = other.IgnoreUnsupportedJournalOps;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public NtfsSettings(FileSystemSettings other)
		{
			// This constructor copies only DisableJournalProcessing, so the NTFS-specific switches
			// stay false.
			this.DisableJournalProcessing = other.DisableJournalProcessing;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public NtfsSettings()
		{
		}

		/// <summary>
		/// This flags controls whether we throw an exception when encountering a journal with operations we don't 
		/// know how to work with or not.
		/// </summary>
		public bool IgnoreUnsupportedJournalOps { get; set; }

		/// <summary>
		/// This flag controls whether NTFS journal processing fails hard when failing to "redo" old 
		/// records. This typically means you have a journal that was recorded and can't be played back on
		/// the base disk. 
		/// 
		/// This is, however, an extremely uncommon case. However, change this only if you know for certain 
		/// the journal to never come to that state, since it means you have a bigger problem in the first place.
		/// </summary>
		public bool IgnoreRedoUndoMismatches { get; set; }
	}
}
