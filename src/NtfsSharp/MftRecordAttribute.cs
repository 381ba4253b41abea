/*
 * Decodes one attribute header from an MFT record and exposes its content as a readable stream
 * through SegmentedContentReader. Init reads the type, length, residency, name and flags, then
 * picks a resident or non-resident content provider. Init then initialises the base reader with
 * the cluster size, content length and disk. Resident reads are copied from the record itself.
 * Non-resident reads go through run mapping, with gaps zero-filled. Merge combines runs of the
 * same non-resident attribute that are split across extension records.
 */
using System;
using System.Runtime.CompilerServices;

using CommonFsSharp;
using CommonFsSharp.Interfaces;

using NtfsSharp.MftRecordAttributeHelpres;

namespace NtfsSharp
{
    internal class MftRecordAttribute : SegmentedContentReader
    {
        public enum AttibuteType : uint
        {
            None = 0x00,
            StandardInformation = 0x10,
            AttributeList = 0x20,
            FileName = 0x30,
            ObjectId = 0x40,
            SecurityDescriptor = 0x50,
            VolumeName = 0x60,
            VolumeInformation = 0x70,
            Data = 0x80,
            IndexRoot = 0x90,
            IndexAllocation = 0xA0,
            Bitmap = 0xB0,
            ReparsePoint = 0xC0,
            ExtendedAttributesInformation = 0xD0,
            ExtendedAttributes = 0xE0,
            PropertySet = 0xF0,
            LoggedUtilityStream = 0x100,
            EndOfAttributes = 0xFFFFFFFF
        }

        public AttibuteType Type;
        public string Name;
        public ushort Id;

        private IAttributeContentProvider m_content;
        private bool m_isResident;
        private FileReference m_fileReference;
        private MftAttributeFlags m_flags;

        public const int TYPE_OFFSET = 0x0;

        public const int LENGTH_OFFSET = 0x04;

        public const int IS_RESIDENT_OFFSET = 0x08;

        public const int NAME_LENGTH_OFFSET = 0x09;

        public const int NAME_OFFSET = 0x0A;

        public const int FLAGS_OFFSET = 0x0C;

        public const int INSTANCE_OFFSET = 0x0E;

        public const int NEXT_ATTRIBUTE_INSTANCE_OFFSET = 0x28;

        /// <summary>
        /// Returns the segment size handed to base.Init, which is the cluster size passed to Init.
        /// </summary>
        public uint ClusterSizeBytes
        {
            get
            {
                return SegmentSizeBytes;
            }
        }

        public MftAttributeFlags Flags
        {
            get
            {
                return m_flags;
            }
        }

        public bool IsNonResident
        {
            get => !m_isResident;
        }

        /// <summary>
        /// Passes no disk provider, so content can be read only for resident attributes.
        /// </summary>
        public void InitResident(PartialArray data, uint clusterSizeBytes, FileReference fileRef)
        {
            Init(data, clusterSizeBytes, null, fileRef);
        }

        public ushort Init(PartialArray data, Ntfs partition, FileReference fileRef)
        {
            return Init(data, partition.Vbr.ClusterSizeBytes, partition.VolumePartition, fileRef);
        }

        /// <summary>
        /// An undefined type value throws. EndOfAttributes returns 0 before the other fields are
        /// read, so Name and Id stay unset for that marker.
        /// </summary>
        private ushort Init(PartialArray data, uint clusterSizeBytes, IContentProvider disk, FileReference fileRef)
        {
            m_fileReference = fileRef;
            Type = (AttibuteType)data.ToUInt32(TYPE_OFFSET);
            if (!Enum.IsDefined(typeof(AttibuteType), Type))
            {
                throw new Exception("unexpected type " + Type);
            }

            if (Type == AttibuteType.EndOfAttributes)
            {
                return 0;
            }

            var length = (ushort)data.ToUInt32(LENGTH_OFFSET);
            Id = data.ToUInt16(INSTANCE_OFFSET);

            // A residency byte of 0 means the content is stored inside the record. Any other value
            // is treated as non-resident.
            m_isResident = data.ToByte(IS_RESIDENT_OFFSET) == 0;
            // The name length field counts UTF-16 characters, so it is doubled to get bytes. For
            // example, a stored 4 reads 8 bytes starting at nameOffset.
            var nameLength = data.ToByte(NAME_LENGTH_OFFSET) * 2;
            var nameOffset = data.ToUInt16(NAME_OFFSET);
            Name = data.ToUnicodeString(nameOffset, nameLength);
            m_flags = (MftAttributeFlags)data.ToUInt16(FLAGS_OFFSET);

            if (m_isResident)
            {
                m_content = new ResidentContentProvider(data);
            }
            else
            {
                m_content = new NonResidentContentProvider(data, clusterSizeBytes);
            }

            // Initializing the special content reader:
            base.Init(clusterSizeBytes, GetContentLength(), disk);
            // The returned length is what MftFileRecord.ReadAttributes adds to reach the next
            // attribute header.
            return length;
        }

        public override string ToString()
        {
            return string.Format("Type={0} Id={1} Name{2} isResident={3}", Type, Id, Name, m_isResident);
        }

        public ulong GetContentLength()
        {
            return m_content.GetContentLength();
        }

        /// <summary>
        /// Resident data is copied straight from the record. For non-resident attributes it reports
        /// 0 bytes satisfied.
        /// </summary>
        protected override uint SatisfyRequestUnsegmented(byte[] arr, int offsetInArr, ulong offsetBytes, uint lengthBytes)
        {
            if (m_isResident)
            {
                // Satisfying the request with the resident data:
                return ((ResidentContentProvider)m_content).Read(arr, offsetInArr, offsetBytes, lengthBytes);
            }

            return 0;
        }

        protected override ulong MapToPhysicalSegemnt(ulong virtSegment)
        {
            // Protected by the caller:
            return ((NonResidentContentProvider)m_content).MapToPhysicalSegemnt(virtSegment);
        }

        /// <summary>
        /// When the block is mapped, it reads it and zero-fills whatever the mapping cannot supply.
        /// For example, lengthToRead 4096 with actualReadLength 1024 clears 3072 bytes starting at
        /// offsetInArr + 1024. An unmapped block is cleared entirely.
        /// </summary>
        protected override void ReadVirtualBlock(byte[] arr, int offsetInArr, ulong virtualBlock, int offsetBytesInBlock, uint lengthToRead)
        {
            var cast = (NonResidentContentProvider)m_content;
            if (cast.IsMappedToPhysicalSegment((long)virtualBlock, out ulong actualReadLength))
            {
                base.ReadVirtualBlock(arr, offsetInArr, virtualBlock, offsetBytesInBlock, lengthToRead);
                if (actualReadLength < lengthToRead)
                {
                    // The mapping is valid, but the block is not fully available on the actual physical disk
                    // We need to clear the remaining parts of the block and return
                    Array.Clear(arr, offsetInArr + (int)actualReadLength, (int)(lengthToRead - actualReadLength));
                }
            }
            else
            {
                // Sparen block or partial block (beginning or end)
                Array.Clear(arr, offsetInArr, (int)lengthToRead);
            }
        }

        public FileNameAttribute CastToFileName()
        {
            return new FileNameAttribute(this, m_fileReference);
        }

        public StandardInformationAttribute CastToStartdardInformation()
        {
            return new StandardInformationAttribute(this, m_fileReference);
        }

        public AttributesListAttribute CastToAttributesList()
        {
            return new AttributesListAttribute(this);
        }

        public FileReference GetFileReference()
        {
            return m_fileReference;
        }

        /// <summary>
        /// Does nothing for resident attributes. Otherwise it casts both providers to non-resident,
        /// so callers check CanMerge first.
        /// </summary>
        public void Merge(MftRecordAttribute attr)
        {
            if (m_content is ResidentContentProvider)
                return;

            ((NonResidentContentProvider)m_content).Add((NonResidentContentProvider)attr.m_content);
        }

        /// <summary>
        /// Resident attributes start at virtual byte 0. Non-resident ones report the value from
        /// their provider.
        /// </summary>
        public long GetFirstVByte()
        {
            if (m_isResident)
            {
                return 0;
            }
            else
            {
                var nonResf = (NonResidentContentProvider)m_content;
                return nonResf.GetFirstVByte();
            }
        }

        /// <summary>
        /// Only residency is checked here. Matching type and name is left to the caller, as in
        /// MftFileRecord.FindMatchingAttribute.
        /// </summary>
        public static bool CanMerge(MftRecordAttribute attr1, MftRecordAttribute attr2)
        {
            return !attr1.m_isResident && !attr2.m_isResident;
        }
    }
}
