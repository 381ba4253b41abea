/*
 * Holds an ordered list of CheckpointsHardenerGroup_SR and delegates each group's text form,
 * comparison, hashing and dump to the group itself. Serialize wraps the groups' own '<...>' output
 * in '<[' and ']>'; Deserialize reads groups one at a time through each new group's two-argument
 * Deserialize with ']' as its end char. Whichever group reads the ']' returns false, the loop
 * stops, and the outer '>' is checked. CompareTo, Equals and GetHashCode compare or combine the
 * groups in list order.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class PassCheckpointsHardeningGroups_SR : BaseSerializable
    {
        #region data members

        public System.Collections.Generic.List<CheckpointsHardenerGroup_SR> CheckpointsHardeningGroups { get; protected set; }

        #endregion

        #region constructor-related members and methods

        public PassCheckpointsHardeningGroups_SR()
        {
            CheckpointsHardeningGroups = new System.Collections.Generic.List<CheckpointsHardenerGroup_SR>();
        }

        /// <summary>
        /// The passed list is shared with the caller, not copied.
        /// </summary>
        public PassCheckpointsHardeningGroups_SR(System.Collections.Generic.List<CheckpointsHardenerGroup_SR> checkpointsHardeningGroups)
        {
            CheckpointsHardeningGroups = checkpointsHardeningGroups;
        }

        #endregion

        #region serialization-related members and methods

        /// <summary>
        /// Example: one group with CheckpointID 1 and no volumes gives
        /// &lt;[&lt;&lt;1&gt;[]&gt;]&gt;; no groups gives &lt;[]&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("[");
            for (int i = 0; i < CheckpointsHardeningGroups.Count; ++i) 
                CheckpointsHardeningGroups[i].Serialize(s);
            s.Write("]");
            s.Write(">");
        }

        /// <summary>
        /// Nested use passes the enclosing list's closing char; the public overload passes '*',
        /// which Serialize never writes.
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

            // Groups are added to the existing list, so a non-empty list here means the instance
            // was already filled, and the method throws.
            if (CheckpointsHardeningGroups.Count > 0) throw new FormatException("CheckpointsHardeningGroups is not empty");
            s.Read(ch, 0, 1);
            if (ch[0] != '[')
                throw new FormatException("List serialization does not start with '['");
            // Each group reads its own first char: on ']' it returns false having consumed that
            // ']', so the next read below sees this object's '>'.
            for (; ; )
            {
                // A new group is needed on each pass, because a group's Deserialize throws if its
                // volume list is not empty; the group made on the final pass, which hit ']', is
                // dropped.
                var fieldtmpCheckpointsHardeningGroups = new CheckpointsHardenerGroup_SR();
                if (fieldtmpCheckpointsHardeningGroups.Deserialize(s, ']'))
                {
                    CheckpointsHardeningGroups.Add(fieldtmpCheckpointsHardeningGroups);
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

            return true; // created a PassCheckpointsHardeningGroups_SR
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        /// <summary>
        /// There is no scalar field, so the group count decides first, with fewer groups sorting
        /// first, and then groups are compared pairwise through their own CompareTo.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compRes;
            PassCheckpointsHardeningGroups_SR temp = (PassCheckpointsHardeningGroups_SR)o;
            if (CheckpointsHardeningGroups.Count != temp.CheckpointsHardeningGroups.Count)
                return CheckpointsHardeningGroups.Count - temp.CheckpointsHardeningGroups.Count;
            for (int i = 0; i < CheckpointsHardeningGroups.Count; ++i)
            {
                compRes = CheckpointsHardeningGroups[i].CompareTo(temp.CheckpointsHardeningGroups[i]);
                if (compRes != 0) return compRes;
            }
            return 0;
        }

        /// <summary>
        /// Type must match exactly; equality then means the same groups in the same order.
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
        /// Example: a single group whose hash is h gives 0 * 31 + h = h; an empty list hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            // Combine the groups' own hashes, so the hash follows content equality.
            for (int i = 0; i < CheckpointsHardeningGroups.Count; ++i)
                ret = unchecked(ret * 31 + CheckpointsHardeningGroups[i].GetHashCode());
            return ret;
        }

        /// <summary>
        /// Each group's ToString is nested inside the brackets, followed by a space.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<");
            sb.Append("CheckpointsHardeningGroups=");
            sb.Append("[");
            for (int i = 0; i < CheckpointsHardeningGroups.Count; ++i) 
                sb.Append(CheckpointsHardeningGroups[i].ToString() + " ");
            sb.Append("]");
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Up to 999 groups are appended, each holding up to 999 random volumes, so one call can
        /// create 999 * 999 = 998001 ulongs.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            var randomObjsNum = rand.Next(0, 1000);
            for (var i = 0; i < randomObjsNum; ++i)
            {
                var tmp = new CheckpointsHardenerGroup_SR();
                tmp.SetRandom(rand);
                CheckpointsHardeningGroups.Add(tmp);
            }
        }
        #endregion
    }
}
