/*
 * Carries a volume identifier, a list of CscanBlock_SR records and five trailing integer fields as
 * one bracketed text record. The list is written between '[' and ']', and each block serializes
 * itself. On reading, a loop asks a fresh block to parse with ']' as its end character and stops
 * at the first block that reports no record. Deserialize appends to the current list, so it needs
 * an empty list to start. CompareTo, GetHashCode and ToString handle the list between the volume
 * and the sweep fields, which is the same order used in the stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class SendCscanBlocks_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }
        /// <summary>
        /// The list is created empty by the default constructor, and the other constructor stores
        /// the list it is given.
        /// </summary>
        public List<CscanBlock_SR> VecOfBlocks { get; protected set; }
        public UInt64 CscanSweepId { get; protected set; }
        public UInt32 CscanSweepMarker { get; protected set; }
        public UInt64 ResyncSeq { get; protected set; }
        public UInt64 Reserved1 { get; protected set; }
        public UInt64 Reserved2 { get; protected set; }

        public SendCscanBlocks_SR()
        {
            VolumeIdentifier = 0;
            VecOfBlocks = new List<CscanBlock_SR>();
            CscanSweepId = 0;
            CscanSweepMarker = 0;
            ResyncSeq = 0;
            Reserved1 = 0;
            Reserved2 = 0;
        }

        public SendCscanBlocks_SR(UInt64 volumeIdentifier, List<CscanBlock_SR> vecOfBlocks, UInt64 cscanSweepId, UInt32 cscanSweepMarker, UInt64 resyncSeq, UInt64 reserved1, UInt64 reserved2)
        {
            VolumeIdentifier = volumeIdentifier;
            VecOfBlocks = vecOfBlocks;
            CscanSweepId = cscanSweepId;
            CscanSweepMarker = cscanSweepMarker;
            ResyncSeq = resyncSeq;
            Reserved1 = reserved1;
            Reserved2 = reserved2;
        }

        /// <summary>
        /// With volume 1, an empty list and all other fields 0, the output is
        /// &lt;&lt;1&gt;[]&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            s.Write("[");
            for (int iVecOfBlocksCounter = 0; iVecOfBlocksCounter < VecOfBlocks.Count; iVecOfBlocksCounter++)
            {
				VecOfBlocks[iVecOfBlocksCounter].Serialize(s);
            }
            s.Write("]");
            s.Write(string.Format("<{0:X}>", CscanSweepId));
            s.Write(string.Format("<{0:X}>", CscanSweepMarker));
            s.Write(string.Format("<{0:X}>", ResyncSeq));
            s.Write(string.Format("<{0:X}>", Reserved1));
            s.Write(string.Format("<{0:X}>", Reserved2));
            s.Write(">");
        }

        /// <summary>
        /// Reads fields in the exact order that Serialize writes them: volume, the bracketed block
        /// list, sweep id, sweep marker, resync sequence, then the two reserved values.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];

            s.Read(buffer, 0, 1);
            if (buffer[0] == containerEndChar) { return false; }
            if (buffer[0] != '<') { throw new FormatException("class serialization does not start with '<'"); }

            UInt64 volumeIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out volumeIdentifierDeserialized);
            VolumeIdentifier = volumeIdentifierDeserialized;
            // Parsed blocks are appended to the current list, so a list that already holds entries
            // would mix old and new blocks; this check refuses that case.
            if (VecOfBlocks.Count > 0) throw new FormatException("VecOfBlocks is not empty");
            s.Read(buffer, 0, 1);
            if (buffer[0] != '[') { throw new FormatException("List serialization does not start with '['"); }
            // Each pass gives a fresh block the ']' end character. Blocks are added until one
            // Deserialize call returns false, and the block from that call is discarded.
            while (true)
            {
                CscanBlock_SR cscanBlockDeserialized = new CscanBlock_SR();
                bool cscanBlockDeserializedIsSuccess = cscanBlockDeserialized.Deserialize(s, ']');
                if (cscanBlockDeserializedIsSuccess) { VecOfBlocks.Add(cscanBlockDeserialized); }
                else { break; }
            }
            UInt64 cscanSweepIdDeserialized = 0;
            DeserializeUlong(s, '*', out cscanSweepIdDeserialized);
            CscanSweepId = cscanSweepIdDeserialized;
            UInt32 cscanSweepMarkerDeserialized = 0;
            // CscanSweepMarker is 32-bit, so it is read with the uint helper to match its type.
            DeserializeUint(s, '*', out cscanSweepMarkerDeserialized);
            CscanSweepMarker = cscanSweepMarkerDeserialized;
            UInt64 resyncSeqDeserialized = 0;
            DeserializeUlong(s, '*', out resyncSeqDeserialized);
            ResyncSeq = resyncSeqDeserialized;
            UInt64 reserved1Deserialized = 0;
            DeserializeUlong(s, '*', out reserved1Deserialized);
            Reserved1 = reserved1Deserialized;
            UInt64 reserved2Deserialized = 0;
            DeserializeUlong(s, '*', out reserved2Deserialized);
            Reserved2 = reserved2Deserialized;
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>') { throw new FormatException("class serialization does not end with '>'"); }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
        }

        public override int CompareTo(object o)
        {

            int num;

            SendCscanBlocks_SR other = (SendCscanBlocks_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            // List lengths are compared before contents, so 3 blocks against 5 returns -2 without
            // comparing any block.
            if (VecOfBlocks.Count != other.VecOfBlocks.Count) { return VecOfBlocks.Count - other.VecOfBlocks.Count; }

            // Lists of equal length are compared block by block, and the first block that differs
            // decides.
            for (int iVecOfBlocksCounter = 0; iVecOfBlocksCounter < VecOfBlocks.Count; iVecOfBlocksCounter++)
            {
				num = VecOfBlocks[iVecOfBlocksCounter].CompareTo(other.VecOfBlocks[iVecOfBlocksCounter]);
                if (num != 0) return num;
            }

            num = CscanSweepId.CompareTo(other.CscanSweepId);
            if (num != 0) return num;

            num = CscanSweepMarker.CompareTo(other.CscanSweepMarker);
            if (num != 0) return num;

            num = ResyncSeq.CompareTo(other.ResyncSeq);
            if (num != 0) return num;

            num = Reserved1.CompareTo(other.Reserved1);
            if (num != 0) return num;

            num = Reserved2.CompareTo(other.Reserved2);
            if (num != 0) return num;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj== null) return false;

            if (GetType() != obj.GetType()) return false;

            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int hash = 0;

            hash += VolumeIdentifier.GetHashCode();
            // Every block's hash is added, so equal lists add the same amount, and reordering the
            // blocks leaves the sum unchanged.
            foreach (CscanBlock_SR block in VecOfBlocks) hash += block.GetHashCode();
            hash += CscanSweepId.GetHashCode();
            hash += CscanSweepMarker.GetHashCode();
            hash += ResyncSeq.GetHashCode();
            hash += Reserved1.GetHashCode();
            hash += Reserved2.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            // Each block appears as its own ToString followed by a space, inside square brackets.
            sb.Append("VecOfBlocks=");
            sb.Append("[");
            for (int iVecOfBlocksCounter = 0; iVecOfBlocksCounter < VecOfBlocks.Count; iVecOfBlocksCounter++)
            {
				sb.Append(VecOfBlocks[iVecOfBlocksCounter] + " ");
            }
            sb.Append("]");
            sb.Append(" ");


            sb.Append("CscanSweepId=");
            sb.Append(CscanSweepId.ToString());
            sb.Append(" ");

            sb.Append("CscanSweepMarker=");
            sb.Append(CscanSweepMarker.ToString());
            sb.Append(" ");

            sb.Append("ResyncSeq=");
            sb.Append(ResyncSeq.ToString());
            sb.Append(" ");

            sb.Append("Reserved1=");
            sb.Append(Reserved1.ToString());
            sb.Append(" ");

            sb.Append("Reserved2=");
            sb.Append(Reserved2.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();

        }

        public override void SetRandom(Random rand)
        {
			VolumeIdentifier = NextUInt64(rand);
            // Appends 0 to 999 random blocks to the current list without clearing it, so on a
            // fresh object the list ends up with exactly that many entries.
            int vecOfBlocksLength = rand.Next(0, 1000);
            for (int vecOfBlocksIter = 0; vecOfBlocksIter < vecOfBlocksLength; vecOfBlocksIter++)
            {
				CscanBlock_SR vecOfBlocks = new CscanBlock_SR();
				vecOfBlocks.SetRandom(rand);
				VecOfBlocks.Add(vecOfBlocks);
            }
            CscanSweepId = NextUInt64(rand);
            // The marker uses the 32-bit helper to match its UInt32 type.
            CscanSweepMarker = NextUInt32(rand);
            ResyncSeq = NextUInt64(rand);
            Reserved1 = NextUInt64(rand);
            Reserved2 = NextUInt64(rand);
        }




    }
}
