using System;

using CommonFsSharp;

namespace NtfsSharp
{
    /// <summary>
    /// Represents an MFT record
    /// </summary>
    public class MftRecord
    {
        /// <summary>
        /// C'tor
        /// </summary>
        protected MftRecord(byte[] data, string expectedSig, ushort sectorSizeBytes)
        {
            // The signature is checked before the fixup, so a wrong record type fails before its
            // sectors are rewritten.
            var record = new PartialArray(data);
            ValidateSignature(record, expectedSig);
            Fixup(record, sectorSizeBytes);
        }

        internal static void ValidateSignature(PartialArray data, string expectedSig)
        {
            string sig = data.ToAsciiString(0, 4);
            if (!sig.Equals(expectedSig))
            {
                throw new MalformedRecord($"record sig {sig} != {expectedSig}");
            }
        }

        /// <summary>
        /// Puts the original bytes back at the end of each sector, replacing the sequence number
        /// written there; returns that number.
        /// </summary>
        internal static ushort Fixup(PartialArray data, ushort secBytes)
        {
            ushort table = data.ToUInt16(4);
            ushort entries = data.ToUInt16(6);
            ValidateFixupTable(data, table, entries, secBytes);

            // Entry 0 is the sequence number, and entry i+1 holds the saved last two bytes of
            // sector i.
            var tableSector = new PartialArray(data, table, entries * 2);
            ushort usn = tableSector.ToUInt16(0);

            const int uSnLength = 2;
            // A record of 1024 bytes with 512-byte sectors has 2 sectors, so the table needs at
            // least 3 entries.
            for (int i = 0; i < data.Length / secBytes; i++)
            {
                // We punched the sector's USN when writing to the disk, placing it at the end of the current sector.
                // Therefore, start index is ending sector index, minus the length of the USN that was put there.
                int sectorEndUsnIndex = (i + 1) * secBytes;
                int sectorUsnIndex = sectorEndUsnIndex - uSnLength;

                // To maintain the integrity of the record, we start by reading the sector's USN and comparing it to the sector's original USN (first entry we read from the table).
                // Both should be identical.
                ushort sectorUsn = data.ToUInt16(sectorUsnIndex);

                // If these USNs are the same, we will switch the sector's current USN and the original one from the fix-up table.
                // Else, the record is malformed.
                if (usn == sectorUsn)
                {
                    // The entry's USN should be the USN we found on the beginning of the sector
                    // Copying original two bytes to the current place:
                    tableSector.CopyTo(2 * (i + 1), data, sectorUsnIndex, uSnLength);
                }
                else
                {
                    // A mismatch means a sector was not written together with the rest of the
                    // record.
                    throw new MalformedRecord($"usn differs {sectorUsn} != expected {usn}");
                }
            }

            return usn;
        }

        /// <summary>
        /// Reverses Fixup: raises the sequence number by one, saves each sector's last two bytes
        /// into the table and writes the number in their place.
        /// </summary>
        internal static ushort Fixdown(PartialArray data, ushort secBytes) // simulates what the disk does when writing FILE entries
        {
            ushort table = data.ToUInt16(4);
            ushort entries = data.ToUInt16(6);
            ValidateFixupTable(data, table, entries, secBytes);

            var tableSector = new PartialArray(data, table, entries * 2);
            ushort entry0 = tableSector.ToUInt16(0);
            // At 0xFFFF the ushort wraps to zero.
            entry0++;
            tableSector.FromUInt16(0, entry0);
            byte[] usn = BitConverter.GetBytes(entry0);

            for (int i = 0; i < data.Length / secBytes; i++)
            {
                int sectorEnd = (i + 1) * secBytes - 2;

                // Changing the appropriate entry with original values
                tableSector.CopyFrom(2 * (i + 1), data, sectorEnd, 2);
                data.CopyFrom(sectorEnd, usn, 0, 2);
            }

            return entry0;
        }

        /// <summary>
        /// The table must fit inside the record and hold one entry per sector plus the sequence
        /// number.
        /// </summary>
        private static void ValidateFixupTable(PartialArray data, ushort table, ushort entries, ushort secBytes)
        {
            var sectors = data.Length / secBytes;
            if (entries < sectors + 1 || table + entries * 2 > data.Length)
            {
                throw new MalformedRecord($"fixup table at {table} with {entries} entries does not fit record of length {data.Length}");
            }
        }

        internal static ulong GetLsn(PartialArray data)
        {
            return data.ToUInt64(8);
        }
    }

    /// <summary>
    /// Exception to be throwen when an MFT record appears to be corrupted or malformed
    /// </summary>
    public class MalformedRecord : Exception
    {
        public MalformedRecord(string str) : base(str)
        {
        }
    }
}
