/*
 * Reads the entries of one index node from a node header, which holds the entries' start offset at
 * 0 and the total size at 4. Entries are parsed one after another until one is flagged last, and
 * GetEntries flattens every entry's subtree in stored order.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp;

namespace NtfsSharp.Index
{
    class IndexNode
    {
        public static int TOTAL_SIZE_OFFSET = 0x04;
        public static int ALLOCATED_SIZE_OFFSET = 0x08;


        private List<IndexEntry> m_entries;

        public IndexNode(PartialArray data, IndexRoot indexRoot)
        {
            m_entries = new List<IndexEntry>();

            var entryStart = data.ToUInt32(0);
            var totalSize = data.ToUInt32(TOTAL_SIZE_OFFSET + 0);

            
            var isIndexNodeStart = data.ToByte(12) == 0;
            while (true)
            {
                var entry = new IndexEntry();

                // Both bounds are checked before each entry is parsed, so a bad start offset or
                // size throws instead of reading past the slice.
                if (totalSize > data.Length) throw new Exception(string.Format("totalSize({0}) > data.LengthInBytes({1})", totalSize, data.Length));
                if (entryStart > data.Length) throw new Exception(string.Format("entryStart({0}) > data.LengthInBytes({1})", entryStart, data.Length));

                var processed =  entry.Init(new PartialArray(data, (int)entryStart), indexRoot);
                entryStart += processed;
                m_entries.Add(entry);

                // This flag is the loop's only normal exit.
                if (entry.IsLast) return;
            }


        }

        internal IEnumerable<IndexEntry> GetEntries()
        {

            foreach (var entry in m_entries)
            {
                foreach (var e2 in entry.GetEntries())
                {
                    yield return e2;
                }
            }
        }
    }
}
