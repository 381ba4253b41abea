using System;
using System.IO;

using CommonFsSharp;
using CommonFsSharp.Streams;

using NtfsSharp.MftRecordAttributeHelpres;
using NtfsSharp.Reparse.MountPoints;
using NtfsSharp.Reparse.SymLinks;

using Ixdavan.Infra.Log;
using CommonFsSharp.Interfaces;

namespace NtfsSharp
{
	/// <summary>
	/// Implmentation of <see cref="IFile"/> for NTFS partitions
	/// </summary>
	internal class NtfsFile : CommonFile, IFile
	{

		private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Content is served only when every flag of the file lies in this set, so Sparse alone
		/// passes but Sparse with Compressed or Encrypted does not.
		/// </summary>
		private const FileFlags SUPPORTED_FLAGS = FileFlags.Sparse;

		private readonly FileNameAttribute m_fileNameAttribute;
		private readonly StandardInformationAttribute m_standardInformationAttribute;
		private readonly Ntfs m_partition;
		private readonly FileReference m_fileReference;
		private FileFlags m_fileFlags;
		private readonly MftRecordAttribute m_dataAttribute;

		/// <summary>
		/// Constructor for <see cref="NtfsFile"/>
		/// Note: the number of arguments will change once we support more features
		/// </summary>
		public NtfsFile(Ntfs partition, FileReference fileReference, FileNameAttribute fileNameAttribute, FileFlags baseFlags, MftRecordAttribute dataAttribute)
		{
			m_partition = partition;
			m_fileReference = fileReference;
			m_fileNameAttribute = fileNameAttribute;
			m_fileFlags = baseFlags;
			m_dataAttribute = dataAttribute;

			// The record is read once here; standard information and, when none was passed in, the
			// unnamed data stream both come from it.
			IMftFileRecord record = m_partition.GetRecord(m_fileReference);
			m_standardInformationAttribute = record.GetSingleAttribute(MftRecordAttribute.AttibuteType.StandardInformation).CastToStartdardInformation();
			// For reparse points no data attribute is looked up and no data flags are added, so
			// the data attribute stays as passed, possibly null.
			if (!m_standardInformationAttribute.IsLink)
			{
				if (m_dataAttribute == null)
				{
					m_dataAttribute = record.GetData();
				}

				// Zero flags add nothing; flags only accumulate, so baseFlags from the caller are
				// always kept.
				if (m_dataAttribute != null && m_dataAttribute.Flags != 0)
				{
					AddDataFlags(m_dataAttribute.Flags);
				}
			}
		}

		/// <summary>
		/// Gets a name of the file.
		/// </summary>
		public override string Name => m_fileNameAttribute.FileName;

		/// <summary>
		/// Null when there is no data attribute, as for a reparse point constructed without one.
		/// </summary>
		public ulong? SizeInBytes => m_dataAttribute?.Size.Bytes;

		/// <summary>
		/// Gets a set of flags of the file.
		/// </summary>
		public override FileFlags Flags => m_fileFlags;

		/// <summary>
		/// Indicates whether content of the file is available.
		/// </summary>
		public override bool IsContentAvailable => !m_standardInformationAttribute.IsLink &&
			((Flags & SUPPORTED_FLAGS) == Flags);

		/// <summary>
		/// Retrieves reason for <see cref="IsContentAvailable"/> is false
		/// Note: method will only be called once the property <see cref="IsContentAvailable"/> returned false
		/// </summary>
		/// <seealso cref="IDirectoryEntry.IsContentAvailable"/>
		protected override string GetContentUnavailabilityReason()
		{
			if (m_standardInformationAttribute.IsLink)
			{
				return "File is a reparse point";
			}
			else
			{
				// Only reached for a non-link whose flags fall outside SUPPORTED_FLAGS, so at
				// least one flag name is listed.
				var unsupportedFeatureFlags = (Flags & (~SUPPORTED_FLAGS));
				return $"Unsupported file features - {String.Join(", ", unsupportedFeatureFlags.GetFlagNames())}";
			}
		}

		/// <summary>
		/// Gets data stream (= file content) of the file.
		/// </summary>
		protected override FsStream GetDataStreamCore()
		{
			//no name = normal data (backsup are accessed this way)
			return this.GetDataStreamCore(String.Empty);
		}

		/// <summary>
		/// Unlike the core method, this entry point checks availability first, so named streams of
		/// unsupported files are refused.
		/// </summary>
		public FsStream GetDataStream(string name)
		{
			base.EnsureContentAvailable();
			return this.GetDataStreamCore(name);
		}


		/// <summary>
		/// An empty name selects the unnamed default stream. The record is re-read on every call,
		/// and a missing stream throws instead of returning null.
		/// </summary>
		protected FsStream GetDataStreamCore(String name)
		{
			IMftFileRecord record = m_partition.GetRecord(m_fileReference);
			if (!record.IsFile) throw new Exception("not a file");
			if (!record.IsValid) throw new Exception("not valid");
			var attribute = record.GetData(name);
			if (attribute == null)
			{
				var message = $"data attribute is null";
				throw new FileContentUnavailableException(message);
			}
			return new ContentProviderBasedFileStream(attribute, (long)attribute.GetContentLength(), attribute.GetFirstVByte());
		}

		/// <summary>
		/// Any bit inside the compression mask counts as compressed, whatever the compression
		/// format.
		/// </summary>
		private void AddDataFlags(MftAttributeFlags flags)
		{
			if ((flags & MftAttributeFlags.CompressionMask) != 0)
			{
				m_fileFlags |= FileFlags.Compressed;
			}

			if (flags.HasFlag(MftAttributeFlags.Encrypted))
			{
				m_fileFlags |= FileFlags.Encrypted;
			}

			if (flags.HasFlag(MftAttributeFlags.Sparse))
			{
				m_fileFlags |= FileFlags.Sparse;
			}
		}
	}
}
