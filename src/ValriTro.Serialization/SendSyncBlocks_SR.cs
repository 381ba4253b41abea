/*
 * Carries a volume identifier, a list of SyncBlock_SR, a uint marker and a ulong sequence value,
 * and turns them into a nested hex text form and back. Serialize writes the identifier, then the
 * blocks inside '[' and ']' through each block's own Serialize, then the marker and the sequence
 * value, all inside '<' and '>'. Deserialize reads the same order: each new SyncBlock_SR reads one
 * block until one of them meets ']' and returns false, and the two trailing fields follow.
 * CompareTo walks the fields in that order, Equals uses it, and GetHashCode adds the field and
 * block hashes.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SendSyncBlocks_SR : BaseSerializable
    {
        #region data members

        public ulong VolumeIdentifier { get; protected set; }
        public System.Collections.Generic.List<SyncBlock_SR> VecOfOffsets { get; protected set; }
        public uint SyncMarker { get; protected set; }
        public ulong ResyncSeq { get; protected set; }

        #endregion

        #region constructor-related members and methods

        public SendSyncBlocks_SR()
        {
            VolumeIdentifier = default(ulong);
            VecOfOffsets = new System.Collections.Generic.List<SyncBlock_SR>();
            SyncMarker = default(uint);
            ResyncSeq = default(ulong);
        }

        /// <summary>
        /// The block list is stored by reference, so the caller and this message share it.
        /// </summary>
        public SendSyncBlocks_SR(ulong volumeIdentifier, System.Collections.Generic.List<SyncBlock_SR> vecOfOffsets, uint syncMarker, ulong resyncSeq)
        {
            VolumeIdentifier = volumeIdentifier;
            VecOfOffsets = vecOfOffsets;
            SyncMarker = syncMarker;
            ResyncSeq = resyncSeq;
        }

        #endregion

        #region serialization-related members and methods

        /// <summary>
        /// Example: identifier 1, one block with offset 0, length 8 and Md5 ab, marker 2 and
        /// sequence 3 give
        /// &lt;&lt;1&gt;[&lt;&lt;0&gt;&lt;8&gt;&lt;"ab"&gt;&gt;]&lt;2&gt;&lt;3&gt;&gt;. A block
        /// whose Md5 holds a double quote throws from its Serialize after this message's first part
        /// has already been written.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", VolumeIdentifier));
            s.Write("[");
            for (int i = 0; i < VecOfOffsets.Count; ++i) 
                VecOfOffsets[i].Serialize(s);
            s.Write("]");
            s.Write(String.Format("<{0:X}>", SyncMarker));
            s.Write(String.Format("<{0:X}>", ResyncSeq));
            s.Write(">");
        }

        /// <summary>
        /// Returns false when its first char is containerEndChar, and otherwise reads all four
        /// fields or throws FormatException.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            Char[] ch = new Char[2];

            // We read the next char.
            // If this is the end char of the containing class (or list) then it means that there is no more instance of this class, i.e. the container ends here.
            s.Read(ch, 0, 1);
            if (ch[0] == containerEndChar) return false;

            // We are not in the end of the container, so the next char should be a class serialization start
            if (ch[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            // '*' is used as the end char of a single required field; Serialize never writes it,
            // and the returned flag is unused.
            DeserializeUlong(s, '*', out ulong fieldtmpVolumeIdentifier);
            VolumeIdentifier = fieldtmpVolumeIdentifier;

            // Blocks are appended, so the list must be empty on entry; a second Deserialize on one
            // instance throws here.
            if (VecOfOffsets.Count > 0) throw new FormatException("VecOfOffsets is not empty");
            s.Read(ch, 0, 1);
            if (ch[0] != '[')
                throw new FormatException("List serialization does not start with '['");
            // A block that reads ']' as its first char returns false and consumes it, so the next
            // read is SyncMarker's '<'.
            for (; ; )
            {
                // Each pass needs a new block; the one from the pass that met ']' is discarded.
                var fieldtmpVecOfOffsets = new SyncBlock_SR();
                if (fieldtmpVecOfOffsets.Deserialize(s, ']'))
                {
                    VecOfOffsets.Add(fieldtmpVecOfOffsets);
                }
                else
                {
                    break;
                }
            }
            // The marker is read with the uint helper to match its uint type, and it must follow
            // the list as Serialize writes it.
            DeserializeUint(s, '*', out uint fieldtmpSyncMarker);
            SyncMarker = fieldtmpSyncMarker;
            DeserializeUlong(s, '*', out ulong fieldtmpResyncSeq);
            ResyncSeq = fieldtmpResyncSeq;

            // Read the deserialization end character
            s.Read(ch, 0, 1);
            if (ch[0] != '>')
                throw new FormatException("class serialization does not end with '>'");

            return true; // created a SendSyncBlocks_SR
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        /// <summary>
        /// Order of precedence: identifier, block count (fewer blocks first), blocks pairwise via
        /// SyncBlock_SR.CompareTo, SyncMarker, ResyncSeq. Example: same identifier and blocks,
        /// marker 1 against 2, gives a negative value.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compRes;
            SendSyncBlocks_SR temp = (SendSyncBlocks_SR)o;
            compRes = VolumeIdentifier.CompareTo(temp.VolumeIdentifier);
            if (compRes != 0) return compRes;
            if (VecOfOffsets.Count != temp.VecOfOffsets.Count)
                return VecOfOffsets.Count - temp.VecOfOffsets.Count;
            for (int i = 0; i < VecOfOffsets.Count; ++i)
            {
                compRes = VecOfOffsets[i].CompareTo(temp.VecOfOffsets[i]);
                if (compRes != 0) return compRes;
            }
            compRes = SyncMarker.CompareTo(temp.SyncMarker);
            if (compRes != 0) return compRes;
            compRes = ResyncSeq.CompareTo(temp.ResyncSeq);
            if (compRes != 0) return compRes;
            return 0;
        }

        /// <summary>
        /// Requires the exact same type, then all fields and blocks equal in order.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// Block hashes are added, not position-weighted, so two messages with the same two blocks
        /// in swapped order hash alike even though CompareTo finds them different.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += VolumeIdentifier.GetHashCode();
            // The list is hashed by its blocks, so equal messages hash the same.
            for (int i = 0; i < VecOfOffsets.Count; ++i)
                ret += VecOfOffsets[i].GetHashCode();
            ret += SyncMarker.GetHashCode();
            ret += ResyncSeq.GetHashCode();
            return ret;
        }

        /// <summary>
        /// Blocks appear through their own ToString, and numbers are in decimal.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<");
            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");
            sb.Append("VecOfOffsets=");
            sb.Append("[");
            for (int i = 0; i < VecOfOffsets.Count; ++i) 
                sb.Append(VecOfOffsets[i].ToString() + " ");
            sb.Append("]");
            sb.Append(" ");
            sb.Append("SyncMarker=");
            sb.Append(SyncMarker.ToString());
            sb.Append(" ");
            sb.Append("ResyncSeq=");
            sb.Append(ResyncSeq.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Appends 0 to 999 random blocks, then sets a random uint marker and ulong sequence;
        /// earlier blocks are kept.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
            var randomObjsNum = rand.Next(0, 1000);
            for (var i = 0; i < randomObjsNum; ++i)
            {
                var tmp = new SyncBlock_SR();
                tmp.SetRandom(rand);
                VecOfOffsets.Add(tmp);
            }
            SyncMarker = NextUInt32(rand);
            ResyncSeq = NextUInt64(rand);
        }
        #endregion
    }
}
