/*
 * Parses the content of an NTFS file-name attribute into the parent reference, three timestamps, a
 * size, attribute flag bits, a namespace byte and a UTF-16 name. Both constructors end in Init:
 * one first reads the whole attribute content into a buffer, the other takes an already sliced
 * buffer. Timestamps that fail to convert become null and are logged with the owning record
 * number.
 */
using System;

using Ixdavan.Infra.Log;
using Ixdavan.Infra;
using CommonFsSharp;
using CommonFsSharp.Interfaces;

namespace NtfsSharp.MftRecordAttributeHelpres
{
	internal class FileNameAttribute
	{
		private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
		private FileAttributeFlags m_flags;
		private FileNameNamespace m_namespace;
		private FileReference m_fileReference;

		[Flags]
		internal enum FileAttributeFlags : uint
		{
			None = 0x0,
			ReadOnly = 0x1,
			Hidden = 0x2,
			System = 0x4, //reserved for system
			Archive = 0x20,
			Device = 0x40, //reserved for system
			//there are some unknown flags here
			Normal = 0x80,
			Temporary = 0x100,
			Sparse = 0x200,
			ReparsePoint = 0x400,
			Compressed = 0x800,
			Offline = 0x1000,
			NotIndexed = 0x2000,
			Encrypted = 0x4000,
			//there are some unknown flags here
			Directory = 0x10000000,
			IndexView = 0x20000000,
		}

		internal enum FileNameNamespace : byte
		{
			Posix = 0,
			Win32 = 1,
			Dos = 2,
			Win32AndDos = 3
		}

		public const int CREATION_TIME_OFFSET = 8;
		public DateTime? CreationTimestampUtc { get; private set; }
		public DateTime? LastAccessTimestampUtc { get; private set; }
		public DateTime? LastWriteTimestampUtc { get; private set; }
		public string FileName { get; private set; }
		public ulong SizeBytes { get; private set; }

		public bool IsDirectory
		{
			get { return m_flags.HasFlag(FileAttributeFlags.Directory); }
		}

		public bool IsFile
		{
			get { return !IsDirectory; }
		}

		public bool IsLink
		{
			get { return m_flags.HasFlag(FileAttributeFlags.ReparsePoint); }
		}

		public FileReference SelfFileReference => this.m_fileReference;
		public FileReference ParentDirectory { get; private set; }

		public bool IsNormalFileName
		{
			get
			{
				// Only the DOS namespace counts as not normal; Posix, Win32 and Win32AndDos names
				// all pass.
				return m_namespace != FileNameNamespace.Dos;
			}
		}

		public FileNameNamespace Namespace => this.m_namespace;

		public const int NAME_LENGTH_OFFSET = 64;

		public FileNameAttribute(MftRecordAttribute attribute, FileReference fileRef)
		{
			// Any attribute that isn't a file-name attribute is rejected before its content is
			// read.
			if (attribute.Type != MftRecordAttribute.AttibuteType.FileName) throw new Exception("wrong type " + attribute.Type);
			byte[] data = attribute.ReadFully(0, (uint)attribute.GetContentLength());
			Init(new PartialArray(data), fileRef);
		}

		public FileNameAttribute(PartialArray data, FileReference fileRef)
		{
			Init(data, fileRef);
		}

		private void Init(PartialArray data, FileReference fileRef)
		{
			// Set first because ReadFileDateTimeUtc logs this record number when a timestamp
			// fails.
			m_fileReference = fileRef;
			byte fileNameLength = data.ToByte(FileNameAttribute.NAME_LENGTH_OFFSET);
			ParentDirectory = new FileReference(data.ToUInt64(0));

			CreationTimestampUtc = ReadFileDateTimeUtc(data, CREATION_TIME_OFFSET);
			LastWriteTimestampUtc = ReadFileDateTimeUtc(data, 16);
			LastAccessTimestampUtc = ReadFileDateTimeUtc(data, 32);
			// The length byte at offset 64 counts UTF-16 characters, so it is doubled to get
			// bytes; e.g. a length of 8 reads 16 bytes starting at offset 66, just after the
			// namespace byte.
			FileName = data.ToUnicodeString(66, fileNameLength*2);
			SizeBytes = data.ToUInt64(48);
			m_flags = (FileAttributeFlags)data.ToUInt32(56);
			m_namespace = (FileNameNamespace)data.ToByte(65);
		}

		public bool FileNameEquals(string other)
		{
			return FileName.Equals(other, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Returns null in three ways: NtfsTimeParser returns null for raw values below 0 or above
		/// its maximum, and the two caught exceptions from the read or conversion are logged and
		/// also turned into null.
		/// </summary>
		private DateTime? ReadFileDateTimeUtc(PartialArray buffer, int offset)
		{
			long rawTime;
			try
			{
				rawTime = buffer.ToInt64LittleEndian(offset);
				return NtfsTimeParser.FromFileTimeUtc(rawTime);
			}
			catch (ArgumentOutOfRangeException)
			{
				s_logger.Info("Invalid timestamp found at MTFS record {0}. Offset: 0x{1:X}",
					m_fileReference.RecordNumber, offset);
				return null;
			}
			catch (OverflowException)
			{
				s_logger.Info("Invalid timestamp (overflow) found at MTFS record {0}. Offset: 0x{1:X}",
					m_fileReference.RecordNumber, offset);
				return null;
			}
		}
	}
}
