/*
 * Replays a change to the size fields of an attribute header in an MFT file record. The logged
 * data holds up to four 64-bit values, and ChangeResident moves each one to its slot in the
 * attribute. On the undo pass, a directory whose logged attribute offset does not hold an
 * IndexAllocation first has one rebuilt by InsertIndexAllocation, together with a Bitmap. The
 * constructor shifts m_offsetInBuffer by 40 so it points at the first size field.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class SetNewAttributeSizes : AbstractOperation
	{
		/// <summary>
		/// Offsets of the four values inside the logged data; here valid data length comes before
		/// file size.
		/// </summary>
		private const int ALLOCATION_SIZE_OFFSET = 0;
		private const int VALID_DATA_LENGTH_OFFSET = 8;
		private const int FILE_SIZE_OFFSET = 16;
		private const int TOTAL_ALLOCATED_OFFSET = 24;

		/// <summary>
		/// Offsets of the same values inside the attribute header, where file size comes before
		/// valid data length, so the two middle values trade places when copied.
		/// </summary>
		private const int ATTR_ALLOCATED_SIZE_OFFSET = 40;
		private const int ATTR_FILE_SIZE_OFFSET = 48;
		private const int ATTR_VALID_DATA_LENGTH_OFFSET = 56;
		private const int ATTR_TOTAL_ALLOCATED_OFFSET = 64;

		private readonly ushort m_attrOffset;
		/// <summary>
		/// Bytes the record should hold before the change; ChangeResident compares against them
		/// when ShouldDoExtraVerification is set.
		/// </summary>
		private byte[] m_oldData;

		public SetNewAttributeSizes(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			// Both sides must have equal length because the fields are overwritten in place and
			// nothing is resized.
			if (!(rec.GetUndoData().Length == rec.GetRedoData().Length)) throw new Exception($"lengths don't match {rec.GetUndoData().Length} != {rec.GetRedoData().Length}");

			if (m_pass == RecoveryPass.Undo)
			{
				m_oldData = rec.GetRedoData();
			}
			else if (m_pass == RecoveryPass.Redo)
			{
				m_oldData = rec.GetUndoData();
			}

			// m_offsetInBuffer now points 40 bytes into the attribute; ChangeResident subtracts 40
			// again to recover the attribute start.
			m_offsetInBuffer += ATTR_ALLOCATED_SIZE_OFFSET;
			m_attrOffset = rec.RecordOffset;
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
			if (recordArr == null) return false;

			if (m_pass == RecoveryPass.Undo)
			{
				// Undo is a big headache, we need to see if we need to restore an Index Allocation
				var recordFlags = (MftFileRecord.RecordFlags)recordArr.ToUInt16(MftFileRecord.FLAGS_OFFSET);
				if (recordFlags.HasFlag(MftFileRecord.RecordFlags.IsDirectory) && (recordArr.ToUInt32(m_attrOffset) != (uint)MftRecordAttribute.AttibuteType.IndexAllocation))
				{
					InsertIndexAllocation(partition, recordArr);
				}
			}

			return ChangeResident(partition, recordArr);
		}

		/// <summary>
		/// Walks attributes from m_attrOffset while the type is below IndexRoot, bounded by the
		/// value at record offset 24. It throws unless the attribute found is IndexRoot, ends at
		/// m_attrOffset and leaves room in the record. It then opens a gap and writes an
		/// IndexAllocation followed by a Bitmap, both named after the root.
		/// </summary>
		private void InsertIndexAllocation(Ntfs partition, PartialArray recordArr)
		{
			ushort attrOffset = m_attrOffset;
			uint seekingOffset = m_attrOffset;
			uint totalAlloc = recordArr.ToUInt32(TOTAL_ALLOCATED_OFFSET);

			uint type = recordArr.ToUInt32((int)seekingOffset);
			while (seekingOffset < totalAlloc && type < (uint)MftRecordAttribute.AttibuteType.IndexRoot)
			{
				uint nextAttrSize = recordArr.ToUInt32((int)seekingOffset + MftRecordAttribute.LENGTH_OFFSET);
				// A zero length would never advance the walk, and an oversized one would step past
				// the bounded area, so both throw.
				if (nextAttrSize == 0 || nextAttrSize > totalAlloc - seekingOffset)
				{
					throw new Exception($"Invalid attribute length {nextAttrSize} at offset {seekingOffset}");
				}
				seekingOffset += nextAttrSize;
				type = recordArr.ToUInt32((int)seekingOffset);
			}

			uint curAttrSize = recordArr.ToUInt32((int)seekingOffset + MftRecordAttribute.LENGTH_OFFSET);
			// The gap is (len - 8) for the IndexAllocation plus (len - 48) for the Bitmap; a root
			// of 152 bytes gives 144 + 104 = 248.
			uint updatedAttrSize = (curAttrSize - 8u) + curAttrSize - 48u;

			if (!(type == (uint)MftRecordAttribute.AttibuteType.IndexRoot && (seekingOffset + curAttrSize) == attrOffset && (totalAlloc + updatedAttrSize) < partition.Vbr.MftRecordSizeBytes))
			{
				throw new Exception("index root does not match");
			}

			// Moves everything from attrOffset up by updatedAttrSize bytes; the move length keeps
			// the shifted bytes within the MFT record size.
			recordArr.CopyFrom(attrOffset + (int)updatedAttrSize, recordArr, attrOffset, (int)partition.Vbr.MftRecordSizeBytes - attrOffset - (int)updatedAttrSize);
			IncBytesInUse(recordArr, (int)updatedAttrSize);

			recordArr.FromUInt32(attrOffset, (uint)MftRecordAttribute.AttibuteType.IndexAllocation);
			recordArr.FromUInt32(attrOffset + MftRecordAttribute.LENGTH_OFFSET, curAttrSize - 8u);
			recordArr.FromByte(attrOffset + MftRecordAttribute.IS_RESIDENT_OFFSET, 1);
			byte nameLength = recordArr.ToByte((int)seekingOffset + MftRecordAttribute.NAME_LENGTH_OFFSET);
			recordArr.FromByte(attrOffset + MftRecordAttribute.NAME_LENGTH_OFFSET, nameLength);
			// The new attribute's name sits at byte 64, after its header, and is copied from 24
			// bytes into the root attribute.
			recordArr.FromUInt16(attrOffset + MftRecordAttribute.NAME_OFFSET, 64);
			recordArr.CopyFrom(attrOffset + 64, recordArr, (int)seekingOffset + TOTAL_ALLOCATED_OFFSET, nameLength * 2);
			recordArr.FromUInt16(attrOffset + MftRecordAttribute.FLAGS_OFFSET, 0);
			// Each new attribute takes the record's next instance number, which is then
			// incremented and written back, so the two attributes get consecutive instances.
			ushort nextAttributeInstance = recordArr.ToUInt16(MftRecordAttribute.NEXT_ATTRIBUTE_INSTANCE_OFFSET);
			recordArr.FromUInt16(attrOffset + MftRecordAttribute.INSTANCE_OFFSET, nextAttributeInstance);
			nextAttributeInstance++;
			recordArr.FromUInt16(MftRecordAttribute.NEXT_ATTRIBUTE_INSTANCE_OFFSET, nextAttributeInstance);
			recordArr.FromInt64(attrOffset + 16, 0);
			recordArr.FromInt64(attrOffset + 24, 0);
			// The 16-bit field at 32 is set to the offset just past the name.
			recordArr.FromUInt16(attrOffset + 32, (ushort)(nameLength * 2 + 64));
			recordArr.FromByte(attrOffset + 34, 0);
			// Allocated size, file size and valid data length are all set to one index record.
			recordArr.FromInt64(attrOffset + ATTR_ALLOCATED_SIZE_OFFSET, partition.Vbr.IndexRecordSizeBytes);
			recordArr.FromInt64(attrOffset + ATTR_FILE_SIZE_OFFSET, partition.Vbr.IndexRecordSizeBytes);
			recordArr.FromInt64(attrOffset + ATTR_VALID_DATA_LENGTH_OFFSET, partition.Vbr.IndexRecordSizeBytes);

			// The Bitmap starts right after the IndexAllocation, whose length was set to
			// curAttrSize - 8.
			int newRootAttrOffset = attrOffset + (int)curAttrSize - 8;
			recordArr.FromUInt32(newRootAttrOffset, (uint)MftRecordAttribute.AttibuteType.Bitmap);
			recordArr.FromUInt32(newRootAttrOffset + MftRecordAttribute.LENGTH_OFFSET, curAttrSize - 48u);
			recordArr.FromByte(newRootAttrOffset + MftRecordAttribute.IS_RESIDENT_OFFSET, 0);
			recordArr.FromByte(newRootAttrOffset + MftRecordAttribute.NAME_LENGTH_OFFSET, nameLength);
			recordArr.FromUInt16(newRootAttrOffset + MftRecordAttribute.NAME_OFFSET, TOTAL_ALLOCATED_OFFSET);
			recordArr.CopyFrom(newRootAttrOffset + TOTAL_ALLOCATED_OFFSET, recordArr, (int)seekingOffset + TOTAL_ALLOCATED_OFFSET, nameLength * 2);
			recordArr.FromUInt16(newRootAttrOffset + MftRecordAttribute.FLAGS_OFFSET, 0);
			recordArr.FromUInt32(newRootAttrOffset + 16, 8u);
			recordArr.FromUInt32(newRootAttrOffset + 20, 8u);
			recordArr.FromByte(newRootAttrOffset + 22, 0);
			recordArr.FromUInt64(newRootAttrOffset + TOTAL_ALLOCATED_OFFSET + nameLength * 2, 1ul << 56);

			recordArr.FromUInt16(newRootAttrOffset + MftRecordAttribute.INSTANCE_OFFSET, nextAttributeInstance);
			nextAttributeInstance++;
			recordArr.FromUInt16(MftRecordAttribute.NEXT_ATTRIBUTE_INSTANCE_OFFSET, nextAttributeInstance);
		}

		/// <summary>
		/// Checks that the update fits inside the attribute and the attribute fits inside the
		/// record, and returns false if the change is already applied. With extra verification on,
		/// it also compares the old bytes. It then copies each logged value that m_data fully
		/// contains into its attribute field and runs Fixdown.
		/// </summary>
		private bool ChangeResident(Ntfs partition, PartialArray recordArr)
		{
			int fileSize = (int)partition.Vbr.MftRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var attrPArr = new PartialArray(recordArr, m_attrOffset);
			// attrEnd is the attribute's offset plus the length read from the attribute, and it
			// bounds the write.
			uint attrEnd = m_attrOffset + attrPArr.ToUInt32(MftRecordAttribute.LENGTH_OFFSET);
			ValidateLengthAllignedTo8();

			if (m_offsetInBuffer + m_data.Length > attrEnd) throw new Exception("update overflows from attribute");
			if (attrEnd > fileSize) throw new Exception("attrend > filSize");
			if (IsAlreadyApplied(recordArr)) return false;

			if (ShouldDoExtraVerification && recordArr.CompareTo(m_offsetInBuffer, m_oldData, 0, m_oldData.Length) != 0) throw new Exception("undo data doesn't match");

			int attrStart = m_offsetInBuffer - ATTR_ALLOCATED_SIZE_OFFSET;

			// Each threshold is the end of the value being read, so a value is copied only when
			// m_data fully contains it; 24 bytes set allocated size, valid data length and file
			// size, but not total allocated.
			if (m_data.Length >= VALID_DATA_LENGTH_OFFSET)
			{
				ulong allocationSize = BitConverter.ToUInt64(m_data, ALLOCATION_SIZE_OFFSET);
				recordArr.FromUInt64(attrStart + ATTR_ALLOCATED_SIZE_OFFSET, allocationSize);
			}

			if (m_data.Length >= FILE_SIZE_OFFSET)
			{
				ulong validDataLen = BitConverter.ToUInt64(m_data, VALID_DATA_LENGTH_OFFSET);
				recordArr.FromUInt64(attrStart + ATTR_VALID_DATA_LENGTH_OFFSET, validDataLen);
			}

			if (m_data.Length >= TOTAL_ALLOCATED_OFFSET)
			{
				ulong fileSizeVal = BitConverter.ToUInt64(m_data, FILE_SIZE_OFFSET);
				recordArr.FromUInt64(attrStart + ATTR_FILE_SIZE_OFFSET, fileSizeVal);
			}

			if (m_data.Length == 32)
			{
				ulong totalAllocated = BitConverter.ToUInt64(m_data, TOTAL_ALLOCATED_OFFSET);
				recordArr.FromUInt64(attrStart + ATTR_TOTAL_ALLOCATED_OFFSET, totalAllocated);
			}
			// Bytes beyond the fourth value are never copied; they cause an exception only when
			// extra verification is on.
			if (ShouldDoExtraVerification && m_data.Length > 32)
			{
				throw new Exception($"Unexpected data length: {m_data.Length}");
			}

			MftRecord.Fixdown(recordArr, sectorSize);
			return true;
		}
	}
}
