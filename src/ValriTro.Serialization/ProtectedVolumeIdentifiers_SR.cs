/*
 * Wraps a bare list of ulong volume identifiers in the same '<' '[' hex items ']' '>' text form
 * used by the other list types, and reads it back. Deserialize stops the item loop when
 * DeserializeUlong returns false on the ']' end char and then checks the final '>'. CompareTo
 * orders by count and then item by item, Equals builds on it, and GetHashCode folds items in list
 * order, so list order matters for all three. SetRandom appends random IDs, and Deserialize needs
 * the list to be empty.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class ProtectedVolumeIdentifiers_SR : BaseSerializable
    {
        #region data members

        public System.Collections.Generic.List<ulong> VolumeIdentifiers { get; protected set; }

        #endregion

        #region constructor-related members and methods

        public ProtectedVolumeIdentifiers_SR()
        {
            VolumeIdentifiers = new System.Collections.Generic.List<ulong>();
        }

        /// <summary>
        /// Keeps the caller's list reference, so edits made through either reference are seen by
        /// both.
        /// </summary>
        public ProtectedVolumeIdentifiers_SR(System.Collections.Generic.List<ulong> volumeIdentifiers)
        {
            VolumeIdentifiers = volumeIdentifiers;
        }

        #endregion

        #region serialization-related members and methods

        /// <summary>
        /// Example: identifiers 1 and 255 become &lt;[&lt;1&gt;&lt;FF&gt;]&gt;; an empty list
        /// becomes &lt;[]&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("[");
            for (int i = 0; i < VolumeIdentifiers.Count; ++i) 
                s.Write(String.Format("<{0:X}>", VolumeIdentifiers[i]));
            s.Write("]");
            s.Write(">");
        }

        /// <summary>
        /// Returns false only when the first char read equals containerEndChar, and true after a
        /// full '&lt;[...]&gt;' was read.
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

            // The list is only appended to, so filling it twice, or after SetRandom, would mix
            // values; this check throws instead.
            if (VolumeIdentifiers.Count > 0) throw new FormatException("VolumeIdentifiers is not empty");
            s.Read(ch, 0, 1);
            if (ch[0] != '[')
                throw new FormatException("List serialization does not start with '['");
            // Each '<hex>' value is added in stream order; the loop ends once DeserializeUlong
            // reports the ']' end char by returning false.
            for (; ; )
            {
                if (DeserializeUlong(s, ']', out ulong fieldtmpVolumeIdentifiers))
                {
                    VolumeIdentifiers.Add(fieldtmpVolumeIdentifiers);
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

            return true; // created a ProtectedVolumeIdentifiers_SR
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        /// <summary>
        /// Count first: [5] against [1,2] returns 1 - 2 = -1 without looking at values. Equal
        /// counts fall back to pairwise ulong comparison.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compRes;
            ProtectedVolumeIdentifiers_SR temp = (ProtectedVolumeIdentifiers_SR)o;
            if (VolumeIdentifiers.Count != temp.VolumeIdentifiers.Count)
                return VolumeIdentifiers.Count - temp.VolumeIdentifiers.Count;
            for (int i = 0; i < VolumeIdentifiers.Count; ++i)
            {
                compRes = VolumeIdentifiers[i].CompareTo(temp.VolumeIdentifiers[i]);
                if (compRes != 0) return compRes;
            }
            return 0;
        }

        /// <summary>
        /// Only an exact ProtectedVolumeIdentifiers_SR with the same IDs in the same order is
        /// equal.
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
        /// Example: [1,2] gives 0 * 31 + 1 = 1, then 1 * 31 + 2 = 33; [2,1] gives 63, so order
        /// changes the hash.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            // The hash is built from the list contents, so equal lists hash alike.
            for (int i = 0; i < VolumeIdentifiers.Count; ++i)
                ret = unchecked(ret * 31 + VolumeIdentifiers[i].GetHashCode());
            return ret;
        }

        /// <summary>
        /// Decimal values, each followed by a space, for display.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<");
            sb.Append("VolumeIdentifiers=");
            sb.Append("[");
            for (int i = 0; i < VolumeIdentifiers.Count; ++i) 
                sb.Append(VolumeIdentifiers[i].ToString() + " ");
            sb.Append("]");
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Between 0 and 999 random IDs are added to the current list.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            var randomObjsNum = rand.Next(0, 1000);
            for (var i = 0; i < randomObjsNum; ++i)
            {
                ulong tmp = default(ulong);
                tmp = NextUInt64(rand);
                VolumeIdentifiers.Add(tmp);
            }
        }
        #endregion
    }
}
