/*
 * Replays the creation of an MFT file record, or undoes it. Exec writes the logged bytes at the
 * record offset and then sets the InUse flag. On the undo pass it first calls DeleteNames, which
 * strips FileName attributes and zeroes the hard-link count when the record is not in use. The
 * record is finally passed to MftRecord.Fixdown.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class CreateFile : AbstractOperation
	{
		public CreateFile(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int fileSize = (int)partition.Vbr.MftRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
			if (recordArr == null) return false;

			ValidateWithinRange(fileSize);

			// Matching bytes alone are not enough to skip; if the record is not flagged InUse, the
			// copy still runs so the flag gets set.
			if (IsAlreadyApplied(recordArr))
			{
				var flags = (MftFileRecord.RecordFlags)recordArr.ToUInt16(MftFileRecord.FLAGS_OFFSET);
				if (flags.HasFlag(MftFileRecord.RecordFlags.InUse)) return false;
			}

			recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);

			// We use this in case we need to undo
			var flags2 = (MftFileRecord.RecordFlags)recordArr.ToUInt16(MftFileRecord.FLAGS_OFFSET);

			if (m_pass == RecoveryPass.Undo)
			{
				// Undo creation
				DeleteNames(partition, recordArr, flags2);
			}

			flags2 |= MftFileRecord.RecordFlags.InUse;
			recordArr.FromUInt16(MftFileRecord.FLAGS_OFFSET, (ushort)flags2);
			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
		/// <summary>
		/// Removes FileName attributes by sliding the bytes after each one down over it, then
		/// writes the reduced bytes-in-use and a link count of zero. It does nothing when the link
		/// count is already zero or the given flags have InUse set. It throws if no FileName
		/// attribute was removed.
		/// </summary>
		private void DeleteNames(Ntfs partition, PartialArray recordArr, MftFileRecord.RecordFlags flags)
		{
			ushort hardLinkCount = recordArr.ToUInt16(MftFileRecord.LINK_COUNT_OFFSET);
			if (hardLinkCount == 0 || flags.HasFlag(MftFileRecord.RecordFlags.InUse)) return;

			int firstAttrOffset = recordArr.ToUInt16(MftFileRecord.ATTRIBUTES_START_OFFSET);
			uint totalBytesInUse = recordArr.ToUInt16(MftFileRecord.BYTES_IN_USE_OFFSET);
			int numFileNameAttr = 0;
			// The scan stops at the end of the used bytes or at the first attribute whose type
			// code is above FileName, since attributes are ordered by type code.
			do
			{
				uint attrLen = recordArr.ToUInt32(firstAttrOffset + MftRecordAttribute.LENGTH_OFFSET);
				// A zero length would never advance the offset, and a length past the record end
				// would make the shift read out of range, so both throw.
				if (attrLen == 0 || attrLen > partition.Vbr.MftRecordSizeBytes - (uint)firstAttrOffset)
				{
					throw new Exception($"Invalid attribute length {attrLen} at offset {firstAttrOffset}");
				}

				if (recordArr.ToUInt32(firstAttrOffset) == (uint)MftRecordAttribute.AttibuteType.FileName)
				{
					// Shifting the tail down over the FileName attribute leaves firstAttrOffset
					// already pointing at the next attribute, so this branch does not advance it.
					recordArr.CopyFrom(firstAttrOffset, recordArr, (int)(firstAttrOffset + attrLen), (int)(partition.Vbr.MftRecordSizeBytes - firstAttrOffset - attrLen));
					totalBytesInUse -= attrLen;
					numFileNameAttr++;
				}
				else
				{
					firstAttrOffset += (int)attrLen;
				}
			}
			while (firstAttrOffset < totalBytesInUse && recordArr.ToUInt32(firstAttrOffset) <= (uint)MftRecordAttribute.AttibuteType.FileName);

			recordArr.FromUInt16(MftFileRecord.BYTES_IN_USE_OFFSET, (ushort)totalBytesInUse);
			recordArr.FromUInt16(MftFileRecord.LINK_COUNT_OFFSET, 0);

			if (numFileNameAttr == 0)
			{
				throw new Exception("No FileName attributes found");
			}
		}
	}
}
