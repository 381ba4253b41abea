/*
 * Opens an NTFS volume and exposes its root directory, volume label, version and flags, and an
 * enumeration of every MFT entry. The constructor order matters: the boot record supplies the
 * sizes, the MFT is loaded from the raw volume, the journal may then wrap the volume in a replay
 * layer and the MFT is loaded again through it, and only after that are the label, version and
 * flags read from the volume record. Directory paths are built recursively through a cache whose
 * factory is GetDirectoryPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using System.Runtime.CompilerServices;

using NtfsSharp.MFT;
using NtfsSharp.Journal;
using NtfsSharp.MftRecordAttributeHelpres;

using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using Ixdavan.Infra.DataStructures;
using Ixdavan.Vba.Infra;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Partition;
using CommonFsSharp.Volume;

namespace NtfsSharp
{
	public class Ntfs : IFileSystem, IEnumerable<Fallible<IFileSystemEntry>>
	{
		/// <summary>
		/// From https://msdn.microsoft.com/en-us/library/bb470211.aspx
		/// </summary>
		private static readonly FileReference JOURNAL_RECORD = new FileReference(2); //$LogFile
		private static readonly FileReference VOLUME_RECORD = new FileReference(3); //$Volume
		private static readonly FileReference ROOT_RECORD = new FileReference(5); //$.
		private static readonly FileReference QUOTA_RECORD = new FileReference(24); //$Quota
		private static readonly FileReference REPARSE_POINTS_RECORD = new FileReference(26); //$Reparse

		internal VolumeBootRecord Vbr;

		private MasterFileTable m_mft;
		private readonly Size m_size;

		public IVolume VolumePartition;

		private readonly ulong m_numberOfFileRecords;
		private readonly NodeIdToDirectoryCache m_directoryPathCache;
		private readonly MftRecordIterator m_mftRecordIterator;

		private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Read from the tweaks repository on each access rather than stored.
		/// </summary>
		private bool m_shouldDoExtraVerification => Tweaks.Get<FsSharpTweaksRepository>().FsSharpNtfsExtraVerification;

		public string Name { get; private set; }
		public string Version { get; private set; }

		internal NtfsVolumeFlags VolumeFlags { get; private set; }
		public NtfsSettings Settings { get; }

		public CommonFsSharp.Partition.FileSystemInfo FileSystemInfo => new CommonFsSharp.Partition.FileSystemInfo(this.Name,
			FsType.Ntfs, String.Empty, this.m_size, true, this.m_numberOfFileRecords);

		public IReadOnlyCollection<IContentProvider> Disks => VolumePartition.Disks;

		public string Id { get; }

		public VolumeId VolumeIdentifier => VolumePartition.VolumeIdentifier;

		/// <summary>
		/// Size of the MFT's own unnamed data stream, or 0 when record 0 has no data attribute or
		/// that attribute has no size.
		/// </summary>
		public ulong MftSize
		{
			get
			{
				var mft = this.m_mft.GetLogicalRecord(new FileReference(0)); //mft `(it's record number 0)`
				var data = mft.GetData(); // `$` (which is the unnamed attribute) = file-stream
				if (data != null && data.Size != null)
				{
					return (ulong)data?.Size.Bytes;
				}
				//fail gracefully for empty (0-byte) files
				else
				{
					return 0L;
				}
			}
		}

		public Ntfs(IVolume volumePartition, Size size, NtfsSettings settings, string id)
		{
			m_size = size;
			this.Settings = settings;
			Id = id;

			this.Vbr = new VolumeBootRecord(volumePartition.ReadFully(offset: 0, bytesToRead: 512));
			this.VolumePartition = volumePartition;

			s_logger.Info("Loading MFT...");
			// This first load reads the raw volume; LoadJournal needs it to locate the log file
			// record.
			this.LoadMft();

			this.LoadJournal();

			this.InitVolumeInfo();

			// The record count is the provider's total data size divided by the record size, e.g.
			// 104857600 bytes over 1024-byte records gives 102400; integer division drops any
			// partial record.
			var tempMftProvider = new MftRecordProvider(this, new byte[this.Vbr.MftRecordSizeBytes]);
			this.m_numberOfFileRecords = tempMftProvider.TotalDataSizeInBytes/Vbr.MftRecordSizeBytes;

			this.m_mftRecordIterator = new MftRecordIterator(this, m_mft, new FileReferenceIterator(this.m_mft.Bitmap, m_numberOfFileRecords));
			this.m_directoryPathCache = new NodeIdToDirectoryCache(this.GetDirectoryPath);

			// Flags count as unknown when some bits are set but none fall inside FlagsMask; this
			// only changes the log text.
			var flagsAreCorrupted = this.VolumeFlags != 0 && (this.VolumeFlags & NtfsVolumeFlags.FlagsMask) == 0;
			s_logger.Info("Done constructing volumePartition for volume {0} version {1} with flags{2} {3}", this.Name, this.Version, flagsAreCorrupted ? " UNKNOWN" : string.Empty, this.VolumeFlags);
		}

		public LogFile GetLogFile()
		{
			var record = this.GetRecord(JOURNAL_RECORD);
			var logFileData = record.GetData();

			return new LogFile(this, logFileData);
		}
		private void LoadMft()
		{
			this.m_mft = new MasterFileTable(this);
		}

		private void LoadJournal()
		{
			if (this.Settings.DisableJournalProcessing)
			{
				s_logger.Info("Skipping NTFS journal processing since it is disabled via configuration");
				return;
			}
			try
			{
				s_logger.Info("Processing NTFS journal...");
				var journalLogFile = this.GetLogFile();
				IClusterRecoveryEngine recoveryEngine = new ClusterRecoveryEngine(this,
					journalLogFile.RestartHeader, journalLogFile, !this.Settings.IgnoreRedoUndoMismatches);
				if (this.m_shouldDoExtraVerification)
				{
					recoveryEngine = new ClusterRecoveryEngineExtraValidationWrapper(recoveryEngine);
				}
				// Every later read goes through the journal layer, so the MFT is loaded again to
				// see the replayed clusters.
				this.VolumePartition = new JournalContentLayer(this.VolumePartition, recoveryEngine, this.Vbr.ClusterSizeBytes);
				this.LoadMft();
			}
			catch (NotImplementedOpException e)
			{
				// With the setting on, the error is only logged and construction continues with
				// whatever volume layer and MFT were in place when the exception was raised.
				if (this.Settings.IgnoreUnsupportedJournalOps)
				{
					s_logger.Warn(e,
						"Error creating NTFS journal: the journal contains unsupported operations. Recovered file system may be inconsistent.");
					// Log warning. The data might be in inconsistent state.
				}
				else
				{
					s_logger.Error(e);
					throw new FailedJournalExecution(e.Message, e);
				}
			}
		}

		private void InitVolumeInfo()
		{
			var volumeRecord = this.GetRecord(VOLUME_RECORD);
			var volumeData = volumeRecord.GetSingleAttribute(MftRecordAttribute.AttibuteType.VolumeName);
			// reading label from MFT record
			var bytes = volumeData.ReadFully(offset: 0, bytesToRead: (uint)volumeData.GetContentLength());
			// The whole VolumeName content is decoded as UTF-16, with no length prefix or
			// terminator.
			Name = Encoding.Unicode.GetString(bytes);

			var infoAttr = volumeRecord.GetSingleAttribute(MftRecordAttribute.AttibuteType.VolumeInformation);
			var infoBuff = infoAttr.ReadFully(offset: 0, bytesToRead: (uint)infoAttr.GetContentLength());
			// Bytes 8 and 9 of the VolumeInformation content are taken as the two version parts,
			// e.g. 3 and 1 give "3.1"; the 16-bit flags follow at offset 10.
			Version = $"{infoBuff[8]}.{infoBuff[9]}";
			VolumeFlags = (NtfsVolumeFlags)BitConverter.ToUInt16(infoBuff, 10);
		}

		internal IMftFileRecord GetRecord(FileReference fr)
		{
			return m_mft.GetLogicalRecord(fr);
		}

		internal bool IsRecordInUse(ulong recNum)
		{
			return true;
		}

		public IDirectory GetRootDir()
		{
			return new NtfsDirectory(this.GetRecord(ROOT_RECORD), this);
		}

		public IEnumerator<Fallible<IFileSystemEntry>> GetEnumerator()
		{
			s_logger.Info($"Starting to iterate MFT. size: {this.MftSize} bytes");

			return new NtfsFileSystemIterator(this.m_directoryPathCache, this.m_mftRecordIterator);
		}

		private string GetDirectoryPath(ulong directoryRef)
		{
			// Recursion stops at the root record, which maps to the bare separator.
			if (directoryRef == ROOT_RECORD.RecordNumber)
			{
				return Path.DirectorySeparatorChar.ToString();
			}

			string parentDir;
			FileNameAttribute bestFileNameAttr;
			try
			{
				IMftFileRecord record = m_mft.GetLogicalRecord(new FileReference(directoryRef));
				// The longest name is used, and its parent is resolved through the cache, which
				// calls back into this method for parents not yet cached, so a path is built one
				// level per call.
				bestFileNameAttr = record.GetLongestFileNameAttribute();
				parentDir = this.m_directoryPathCache.GetValue(bestFileNameAttr.ParentDirectory.RecordNumber);
			}
			catch (Exception ex)
			{
				// A nested path exception is unwrapped so the one thrown reports this directory
				// with the innermost cause, not a chain of wrappers one per level.
				var sourceEx = ex is MFT.Exceptions.EntryPathCalculationException pathEx ? pathEx.InnerException : ex;
				throw new MFT.Exceptions.EntryPathCalculationException(directoryRef, sourceEx);
			}
			// e.g. a parent of "\Users" and a name of "docs" give "\Users\docs" where the
			// separator is a backslash.
			return Path.Combine(parentDir, bestFileNameAttr.FileName);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
