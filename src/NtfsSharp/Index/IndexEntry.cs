/*
 * Parses one entry of an NTFS directory index node. When the entry points to a child node, it
 * loads that child at once through IndexRoot.GetIndexNode, so building an entry builds its whole
 * subtree. GetEntries then walks the tree, yielding an entry that has a key before everything
 * under its sub-node.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp;
using NtfsSharp.MftRecordAttributeHelpres;

namespace NtfsSharp.Index
{
    class IndexEntry
    {
        public FileReference FileReference { get; private set; }
        public FileNameAttribute FileNameAttribute { get; private set; }
        private IndexEntryFlags m_flags;
        private IndexNode m_subNode;

        public const int FILE_NAME_ATTR_OFFSET = 0x10;

        public const int ENTRY_LENGTH_OFFSET = 0x8;
        public const int KEY_LENGTH_OFFSET = 0x0A;
        public const int FLAGS_OFFSET = 0xC;

        public bool IsLast
        {
            get
            {
                return (m_flags & IndexEntryFlags.LastInNode) > 0;
            }
        }

        public bool IsLeaf
        {
            get
            {
                return m_subNode == null;
            }
        }


        /// <summary>
        /// Returns the entry's full length so the caller can step to the next entry. The
        /// terminating entry flagged LastInNode carries no file name key, but it may still point to
        /// a sub-node.
        /// </summary>
        public ushort Init(PartialArray data, IndexRoot indexRoot)
        {
            this.FileReference = new FileReference(data.ToUInt64(0x00));

            var entryLength = data.ToUInt16(ENTRY_LENGTH_OFFSET);
            var keyLength = data.ToUInt16(KEY_LENGTH_OFFSET);
            m_flags = (IndexEntryFlags)data.ToByte(FLAGS_OFFSET);

            if (!IsLast)
            {
                FileNameAttribute = new FileNameAttribute(new PartialArray(data, FILE_NAME_ATTR_OFFSET, keyLength), this.FileReference);
            }

            if (m_flags.HasFlag(IndexEntryFlags.PointsToSubNode))
            {
                // The child node's VCN sits in the last 8 bytes of the entry; for example,
                // entryLength 0x68 puts it at 0x60.
                var subNodeVcn = data.ToUInt64(entryLength - 8);
                m_subNode = indexRoot.GetIndexNode(subNodeVcn);
            }

            return entryLength;
        }

        public IEnumerable<IndexEntry> GetEntries()
        {
            if (this.FileNameAttribute != null) yield return this;
            if (m_subNode != null)
            {
                foreach (var entry in m_subNode.GetEntries())
                {
                    yield return entry;
                }
            }
        }
    }
}
