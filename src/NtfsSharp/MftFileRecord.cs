/*
 * Parses one NTFS FILE record. The base MftRecord constructor first checks the "FILE" signature
 * and applies the sector fixup. This constructor then reads header fields, checks the stored
 * sequence and record numbers against the expected reference, and decodes the attributes into
 * m_attributes. Lookups filter that list by type and optional name. MasterFileTable uses
 * References, RemoveAttributes and MergeAttribute to fold the attributes of extension records into
 * a base record, so after expansion the list can hold attributes that came from several physical
 * records.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ixdavan.Infra.Log;
using NtfsSharp.MftRecordAttributeHelpres;

namespace NtfsSharp
{
    internal class MftFileRecord : MftRecord, IMftFileRecord
    {
        /// <summary>
        /// Bit flags read from the two bytes at FLAGS_OFFSET. Several can be set at once, so each
        /// property tests one bit with HasFlag.
        /// </summary>
        [Flags]
        public enum RecordFlags : ushort
        {
            None = 0x0000,
            InUse = 0x0001,
            IsDirectory = 0x0002,
            IsMetaFile = 0x0004,
            HasViewIndex = 0x0008
        }

        public FileReference SelfFileReference => m_fileReference;

        internal Ntfs Partition => m_partition;

        public bool IsValid
        {
            get
            {
                return m_flags.HasFlag(RecordFlags.InUse);
            }
        }

        /// <summary>
        /// True for any record without the directory bit, including records whose in-use bit is
        /// clear.
        /// </summary>
        public bool IsFile
        {
            get
            {
                return !IsDirectory;
            }
        }

        public bool IsDirectory
        {
            get
            {
                return m_flags.HasFlag(RecordFlags.IsDirectory);
            }
        }

        public bool IsMetaFile
        {
            get
            {
                return m_flags.HasFlag(RecordFlags.IsMetaFile);
            }
        }

        public bool HasViewIndex
        {
            get
            {
                return m_flags.HasFlag(RecordFlags.HasViewIndex);
            }
        }

        public ulong FileReferenceToBase { get; }

        public const int LINK_COUNT_OFFSET = 18;

        public const int ATTRIBUTES_START_OFFSET = 20;

        public const int FLAGS_OFFSET = 22;

        public const int BYTES_IN_USE_OFFSET = 24;

        private static readonly FileReference[] EMPTY_REFERENCES_LIST = new FileReference[0];
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The base constructor runs before any field here is read, so signature validation and
        /// fixup happen first.
        /// </summary>
        public MftFileRecord(FileReference fileRef, byte[] data, Ntfs partition) : base(data, "FILE", partition.Vbr.SectorSizeBytes)
        {
            m_partition = partition;
            m_fileReference = fileRef;
            var sequence_number = BitConverter.ToUInt16(data, 0x10);
            var attributesStartOffset = BitConverter.ToUInt16(data, ATTRIBUTES_START_OFFSET);
            m_flags = (RecordFlags)BitConverter.ToUInt16(data, FLAGS_OFFSET);
            var recLengthBytes = BitConverter.ToUInt32(data, BYTES_IN_USE_OFFSET);
            var MFTRecordNumber = BitConverter.ToUInt32(data, 44);
            FileReferenceToBase = BitConverter.ToUInt32(data, 32);

            // The stored sequence number is compared only when both the expected and the stored
            // values are nonzero. A reference such as new FileReference(0) has sequence 0 and
            // skips the check. Expected 3 against stored 3 passes; expected 3 against stored 4
            // throws.
            if (fileRef.SequenceNumber != 0)
            {
                if (sequence_number != 0)
                {
                    if (sequence_number != fileRef.SequenceNumber)
                    {
                        throw new Exception(string.Format("seq num {0} != expected {1}", sequence_number, fileRef.SequenceNumber));
                    }
                }
            }

            // The record number stored at offset 44 must equal the expected one. The only
            // exception is a reference whose record number is FileReference.UNKOWN_RECORD_NUMBER,
            // which accepts any stored number.
            if (MFTRecordNumber != fileRef.RecordNumber)
            {
                if (fileRef.RecordNumber != FileReference.UNKOWN_RECORD_NUMBER)
                {
                    throw new Exception(string.Format("record num {0} != expected {1}", MFTRecordNumber, fileRef.RecordNumber));
                }
            }

            ReadAttributes(data, attributesStartOffset, recLengthBytes);
        }

        /// <summary>
        /// Returns a new array each call, so callers can loop over it while this record's list is
        /// being changed.
        /// </summary>
        internal MftRecordAttribute[] Attributes
        {
            get
            {
                return m_attributes.ToArray();
            }
        }

        /// <summary>
        /// Walks attributes from attributeStartOffset while the offset is below bytesInUse,
        /// advancing by the length each attribute's Init returns. It stops early at the
        /// EndOfAttributes marker, for which Init returns 0 without reading a length.
        /// </summary>
        private void ReadAttributes(byte[] data, ushort attributeStartOffset, uint bytesInUse)
        {
            m_attributes = new List<MftRecordAttribute>();

            var partialArrayData = new CommonFsSharp.PartialArray(data, attributeStartOffset);
            while (partialArrayData.Offset < bytesInUse)
            {
                var attr = new MftRecordAttribute();
                ushort length = attr.Init(partialArrayData, m_partition, m_fileReference);
                if (attr.Type == MftRecordAttribute.AttibuteType.EndOfAttributes)
                {
                    // End of attribute.
                    break;
                }

                m_attributes.Add(attr);
                // A zero length would leave the offset unchanged and loop forever, so it throws.
                // The attribute has already been added by then.
                if (length == 0)
                {
                    throw new Exception("length == 0");
                }

                partialArrayData.Offset += length;
            }
        }

        /// <summary>
        /// Returns the attributes meeting the type criteria
        /// </summary>
        public List<MftRecordAttribute> GetAttributes(MftRecordAttribute.AttibuteType type, string name = null)
        {
            // A null name matches attributes of the type with any name. An empty string matches
            // only attributes whose Name is empty.
            var ret = new List<MftRecordAttribute>();
            foreach (MftRecordAttribute attr in m_attributes)
            {
                if (attr.Type == type)
                {
                    if (name == null || name.Equals(attr.Name))
                    {
                        ret.Add(attr);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns a single attribute
        /// In case not found or more than 1 attributes meet the criteria an exception will be thrown
        /// </summary>
        public MftRecordAttribute GetSingleAttribute(MftRecordAttribute.AttibuteType type)
        {
            // Returns null when no attribute matches and throws when two or more match. Callers
            // must therefore handle a null result.
            var attCollection = GetAttributes(type);
            if (attCollection.Count > 1)
            {
                throw new Exception(string.Format("{0} attibutes of type {1} found", attCollection.Count, type));
            }
            else if (attCollection.Count == 0)
            {
                return null;
            }

            return attCollection[0];
        }

        /// <summary>
        /// Returns a single attribute by his name
        /// </summary>
        public MftRecordAttribute GetSingleAttribute(MftRecordAttribute.AttibuteType type, string name)
        {
            // Same contract as the overload above, but only attributes whose Name equals the given
            // name are counted.
            var attCollection = GetAttributes(type, name);
            if (attCollection.Count > 1)
            {
                throw new Exception(string.Format("{0} attibutes of type {1} found", attCollection.Count, type));
            }
            else if (attCollection.Count == 0)
            {
                return null;
            }

            return attCollection[0];
        }

        /// <summary>
        /// Reads the AttributeList attribute and drops entries that point back to this record's own
        /// record number. This keeps expansion from re-reading the base record. Repeated references
        /// to other records can remain.
        /// </summary>
        internal FileReference[] References
        {
            get
            {
                MftRecordAttribute attrList = GetSingleAttribute(MftRecordAttribute.AttibuteType.AttributeList);
                if (attrList == null)
                {
                    // There are no references in the attribute list
                    return EMPTY_REFERENCES_LIST;
                }

                AttributesListAttribute casted = attrList.CastToAttributesList();

                return casted.FileReferences.Where(fr => fr.RecordNumber != m_fileReference.RecordNumber).ToArray();
            }
        }

        internal void RemoveAttributes(MftRecordAttribute.AttibuteType type)
        {
            // Do to changes of the collection of the inner loop use .ToArray to create a copy:
            foreach (MftRecordAttribute attr in m_attributes.Where(attr => attr.Type == type).ToArray())
            {
                m_attributes.Remove(attr);
            }
        }

        /// <summary>
        /// Looks up the first attribute with the same type and name. When both attributes are
        /// non-resident, their content providers are combined into one attribute. Otherwise the new
        /// attribute is appended, so a later GetSingleAttribute for that type and name can find two
        /// matches and throw.
        /// </summary>
        internal void MergeAttribute(MftRecordAttribute attr)
        {
            MftRecordAttribute mergerAttr = FindMatchingAttribute(attr.Type, attr.Name);

            if (mergerAttr != null && MftRecordAttribute.CanMerge(attr, mergerAttr))
            {
                mergerAttr.Merge(attr);
            }
            else
            {
                // Simply adding the attribute:
                m_attributes.Add(attr);
            }
        }

        private MftRecordAttribute FindMatchingAttribute(MftRecordAttribute.AttibuteType type, string name)
        {
            foreach (var attribute in m_attributes)
            {
                if (attribute.Type.Equals(type) && attribute.Name.Equals(name))
                {
                    return attribute;
                }
            }

            return null;
        }

        /// <summary>
        /// The default empty name selects the unnamed data stream. Named streams do not match it,
        /// unlike passing null to GetAttributes.
        /// </summary>
        public MftRecordAttribute GetData(string name = "")
        {
            MftRecordAttribute attribute = GetSingleAttribute(MftRecordAttribute.AttibuteType.Data, name);
            return attribute;
        }

        private Ntfs m_partition;
        private RecordFlags m_flags;
        private FileReference m_fileReference;

        /// <summary>
        /// The references does not necessary appear sorted,
        /// Therefore the attributes should not necessary appear sorted and should be sorted by the user
        /// The references include the default entry (for the programmer to know where it appeared)
        /// </summary>
        private List<MftRecordAttribute> m_attributes;
    }
}
