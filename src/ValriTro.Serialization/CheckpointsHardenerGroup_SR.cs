/*
 * Pairs a checkpoint ID with a list of protected volume IDs and turns them into a nested '<...>'
 * and '[...]' text form with hex numbers and back, with comparison, equality, hashing, a readable
 * dump and random filling. Serialize and Deserialize walk the fields in the same order,
 * CheckpointID first and then the list, so a change to one must be mirrored in the other. Equals
 * relies on CompareTo, and GetHashCode covers the same fields. The nesting type reads a list of
 * these by calling the two-argument Deserialize with ']' until it returns false.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class CheckpointsHardenerGroup_SR : BaseSerializable
    {
        #region data members

        public ulong CheckpointID { get; protected set; }
        public System.Collections.Generic.List<ulong> ProtectedVolumes { get; protected set; }

        #endregion

        #region constructor-related members and methods

        public CheckpointsHardenerGroup_SR()
        {
            CheckpointID = default(ulong);
            ProtectedVolumes = new System.Collections.Generic.List<ulong>();
        }

        /// <summary>
        /// The list is kept as passed, not copied, so the caller and this instance share it.
        /// </summary>
        public CheckpointsHardenerGroup_SR(ulong checkpointID, System.Collections.Generic.List<ulong> protectedVolumes)
        {
            CheckpointID = checkpointID;
            ProtectedVolumes = protectedVolumes;
        }

        #endregion

        #region serialization-related members and methods

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Example: CheckpointID 10 with volumes 1 and 2 becomes <<A>[<1><2>]>; an empty list
            // gives <<A>[]>.
            s.Write(String.Format("<{0:X}>", CheckpointID));
            s.Write("[");
            for (int i = 0; i < ProtectedVolumes.Count; ++i) 
                s.Write(String.Format("<{0:X}>", ProtectedVolumes[i]));
            s.Write("]");
            s.Write(">");
        }

        /// <summary>
        /// When nested inside a list, containerEndChar is ']': reading it first means the list has
        /// no more groups, and the method returns false with nothing else consumed.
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

            // A single required field: '*' is never written by Serialize, and the helper's result
            // is ignored.
            DeserializeUlong(s, '*', out ulong fieldtmpCheckpointID);
            CheckpointID = fieldtmpCheckpointID;

            // The list is only appended to, so it must be empty on entry, which is why the nesting
            // type builds a new instance for each group.
            if (ProtectedVolumes.Count > 0) throw new FormatException("ProtectedVolumes is not empty");
            s.Read(ch, 0, 1);
            if (ch[0] != '[')
                throw new FormatException("List serialization does not start with '['");
            // Each pass reads one '<hex>' volume; a false result from DeserializeUlong with ']'
            // ends the list, and the outer '>' is then checked.
            for (; ; )
            {
                if (DeserializeUlong(s, ']', out ulong fieldtmpProtectedVolumes))
                {
                    ProtectedVolumes.Add(fieldtmpProtectedVolumes);
                }
                else
                {
                    break;
                }
            }

            // Read the deserialization end character
            s.Read(ch, 0, 1);
            if (ch[0] != '>')
                throw new FormatException("class serialization does not end with '>'");

            return true; // created a CheckpointsHardenerGroup_SR
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        /// <summary>
        /// CheckpointID decides first; on a tie the group with fewer volumes sorts first, then
        /// volumes are compared pairwise. Example: ID 5 with [3] against ID 5 with [4] gives
        /// 3.CompareTo(4), a negative value.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compRes;
            CheckpointsHardenerGroup_SR temp = (CheckpointsHardenerGroup_SR)o;
            compRes = CheckpointID.CompareTo(temp.CheckpointID);
            if (compRes != 0) return compRes;
            if (ProtectedVolumes.Count != temp.ProtectedVolumes.Count)
                return ProtectedVolumes.Count - temp.ProtectedVolumes.Count;
            for (int i = 0; i < ProtectedVolumes.Count; ++i)
            {
                compRes = ProtectedVolumes[i].CompareTo(temp.ProtectedVolumes[i]);
                if (compRes != 0) return compRes;
            }
            return 0;
        }

        /// <summary>
        /// Values of a different runtime type, or null, are unequal before CompareTo can hit its
        /// cast.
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
        /// Example: CheckpointID 1 with volumes [2,3] gives 1, then 1 * 31 + 2 = 33, then 33 * 31 +
        /// 3 = 1026; long lists wrap silently because of unchecked.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += CheckpointID.GetHashCode();
            // Each volume ID is folded in by value, so instances that compare equal hash the same.
            foreach (var v in ProtectedVolumes)
                ret = unchecked(ret * 31 + v.GetHashCode());
            return ret;
        }

        /// <summary>
        /// Output is decimal, for logs and test messages only, and cannot be parsed by Deserialize.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<");
            sb.Append("CheckpointID=");
            sb.Append(CheckpointID.ToString());
            sb.Append(" ");
            sb.Append("ProtectedVolumes=");
            sb.Append("[");
            for (int i = 0; i < ProtectedVolumes.Count; ++i) 
                sb.Append(ProtectedVolumes[i].ToString() + " ");
            sb.Append("]");
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Appends 0 to 999 random volume IDs, because Random.Next's upper bound of 1000 is
        /// exclusive; an existing list is not cleared.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            CheckpointID = NextUInt64(rand);
            var randomObjsNum = rand.Next(0, 1000);
            for (var i = 0; i < randomObjsNum; ++i)
            {
                ulong tmp = default(ulong);
                tmp = NextUInt64(rand);
                ProtectedVolumes.Add(tmp);
            }
        }
        #endregion
    }
}
