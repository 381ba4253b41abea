using System;
using System.Linq;

using CommonFsSharp;
using CommonFsSharp.Interfaces;

using NtfsSharp.MftRecordAttributeHelpres;
using NtfsSharp.Reparse;

using Ixdavan.Infra;
using Ixdavan.Infra.Log;

namespace NtfsSharp
{
	/// <summary>
	/// Common file wrapper for NTFS files
	/// </summary>
	internal class NtfsDirEntry : CommonDirEntry, IDirEntry
	{
		/// <summary>
		/// Shared by every entry; debug output is only built when debug logging is enabled.
		/// </summary>
		private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

		private readonly FileNameAttribute m_fileNameAttribute;
		private readonly StandardInformationAttribute m_standardInformationAttribute;
		private readonly FileReference m_fileReference;
		private readonly Ntfs m_partition;

		private FileFlags m_baseFileFlags;
		private MftRecordAttribute m_dataAttribute;

		/// <summary>
		/// C'tor
		/// </summary>
		public NtfsDirEntry(FileNameAttribute fileNameAttribute, FileReference fileReference, Ntfs partition)
		{
			m_fileNameAttribute = fileNameAttribute;
			m_fileReference = fileReference;
			m_partition = partition;

			// The record is read once here to take the timestamps and reparse flags; AsFile and
			// AsDirectory read it again from the partition.
			IMftFileRecord rec = m_partition.GetRecord(m_fileReference);
			// GetSingleAttribute returns null when the record has no standard information
			// attribute, and throws when it has more than one.
			m_standardInformationAttribute = rec.GetSingleAttribute(MftRecordAttribute.AttibuteType.StandardInformation).CastToStartdardInformation();
			// Runs after the fields are set, because the debug log inside reads Name from the file
			// name attribute.
			ProcessReparsePointAttributes(rec);
		}

		/// <summary>
		/// Returns whether the current entry represents a file or not
		/// </summary>
		public override bool IsFile
		{
			get
			{
				return m_fileNameAttribute.IsFile;
			}
		}

		/// <summary>
		/// Returns whether the current entry represents a directory or not
		/// </summary>
		public bool IsDirectory
		{
			get
			{
				return m_fileNameAttribute.IsDirectory;
			}
		}

		/// <summary>
		/// Self defined name (not the Name/Path attirbute)
		/// </summary>
		public override string Name
		{
			get
			{
				return m_fileNameAttribute.FileName;
			}
		}

		/// <summary>
		/// File creation time on disk
		/// </summary>
		public DateTime? CreationTimestampUtc
		{
			get
			{
				return m_standardInformationAttribute.CreationTimestampUtc;
			}
		}

		/// <summary>
		/// File last access time
		/// </summary>
		public DateTime? LastAccessTimestampUtc
		{
			get
			{
				return m_standardInformationAttribute.LastAccessTimestampUtc;
			}
		}

		/// <summary>
		/// File last write time
		/// </summary>
		public DateTime? LastWriteTimestampUtc
		{
			get
			{
				return m_standardInformationAttribute.LastWriteTimestampUtc;
			}
		}

		/// <summary>
		/// Whether the current dir entry represents a link
		/// </summary>
		public bool IsLink
		{
			get
			{
				return m_standardInformationAttribute.IsLink;
			}
		}

		/// <summary>
		/// Returs the current entry as a directory
		/// </summary>
		public IDirectory AsDirectory()
		{
			// The record is re-read on each call, so its in-use and directory flags reflect the
			// partition at call time.
			var fileRecord = m_partition.GetRecord(m_fileReference);

			if (!fileRecord.IsDirectory)
			{
				throw new InvalidCastException("not a directory");
			}

			// The directory check comes first, so a record that is both unused and not a directory
			// reports the cast failure.
			if (!fileRecord.IsValid)
			{
				throw new Exception("not valid");
			}

			// Runs before any directory object is built, so an unsupported entry fails without
			// reading the index.
			EnsureFeaturesSupport();

			IDirectory dir;
			dir = new NtfsDirectory(fileRecord, m_partition);
			return dir;
		}

		/// <summary>
		/// Returns the current entry as a file
		/// </summary>
		public override IFile AsFile()
		{
			// Checked before the record is read, so an unsupported entry never reaches the data
			// attribute.
			EnsureFeaturesSupport();

			IMftFileRecord logRec = m_partition.GetRecord(m_fileReference);
			// Takes the unnamed data stream; the result is null when the record has no unnamed
			// data attribute.
			m_dataAttribute = logRec.GetData();
			// The reparse flags gathered in the constructor travel with the file, so callers can
			// tell placeholders apart.
			IFile file = new NtfsFile(m_partition, m_fileReference, m_fileNameAttribute, m_baseFileFlags, m_dataAttribute);

			return file;
		}

		/// <summary>
		/// Records each reparse point as a visible attribute and turns the known tags into file
		/// flags; any other tag only gets the attribute.
		/// </summary>
		private void ProcessReparsePointAttributes(IMftFileRecord rec)
		{
			// Find any reparse point attributes:
			ReparsePointAttribute[] reparsePointAttributes = rec.GetAttributes(MftRecordAttribute.AttibuteType.ReparsePoint).Select(attr => (ReparsePointAttribute)attr).ToArray();
			// Most records carry no reparse point, so they return before any logging or flag
			// changes.
			if (reparsePointAttributes.Length == 0)
			{
				return;
			}

			if (s_logger.IsDebugEnabled)
			{
				var reparsePointTags = reparsePointAttributes.Select(attribute => attribute.ReparseTag.ToString());
				s_logger.Debug($"DirEntry {Name} has the following reparse point tags: {string.Join(", ", reparsePointTags)}");
			}

			foreach (var reparsePointAttribute in reparsePointAttributes)
			{
				var newAttr = new DirEntryAttribute("Reparse Point", false, $"Reparse Tag = {reparsePointAttribute.ReparseTag}");
				AddDirEntryAttribute(newAttr);

				// Flags are OR-ed, so a record with several tags keeps every flag they set.
				switch (reparsePointAttribute.ReparseTag)
				{
					case PredefinedReparseTags.IO_REPARSE_TAG_SIS:
					case PredefinedReparseTags.IO_REPARSE_TAG_DEDUP:
						m_baseFileFlags |= FileFlags.ReparsePoint;
						break;

					case PredefinedReparseTags.IO_REPARSE_TAG_WOF:
						m_baseFileFlags |= FileFlags.IsPlaceHolder;
						break;
				}
			}
		}
	}
}
