/*
 * Finds the $UsnJrnl entry inside the root directory's $Extend directory when constructed, then
 * yields it as UsnJournalEntry values. Each enumeration starts a new UsnJournalEnumerator over the
 * same file and cluster size, so the sequence can be walked more than once.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NtfsSharp.FileParsers
{
    public class UsnJurnlParser : IEnumerable<UsnJournalEntry>
    {
        private readonly NtfsFile m_usnJrnlNtfsFile;
        private readonly uint m_clusterSizeBytes;

        public UsnJurnlParser(Ntfs ntfs)
        {
            // Only the first match is used. If either the directory or the file is missing,
            // construction fails with FileNotFoundException.
            var extend = ntfs.GetRootDir().GetEntries("$Extend").FirstOrDefault();
            if (extend == null) throw new FileNotFoundException("$Extend not found");

            var extendDir = extend.AsDirectory();
            var file = extendDir.GetEntries("$UsnJrnl").FirstOrDefault();
            if (file == null) throw new FileNotFoundException("$UsnJrnl not found");

            m_usnJrnlNtfsFile = (NtfsFile)(object) file.AsFile();
            m_clusterSizeBytes = ntfs.Vbr.ClusterSizeBytes;
        }

        public IEnumerator<UsnJournalEntry> GetEnumerator()
        {
            return new UsnJournalEnumerator(m_usnJrnlNtfsFile, m_clusterSizeBytes);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
