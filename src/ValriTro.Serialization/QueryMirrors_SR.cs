/*
 * Wraps an ordered list of 64-bit numbers and writes it as '<', '[', each element as "<hex>", ']',
 * '>'. The bool Deserialize parses that layout into the existing list, and the parameterless
 * overload requires an object to be present. Unlike the map-based types, there is no null flag:
 * the list is always written, and order matters for comparison and hashing. SetRandom appends
 * generated numbers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
    public class QueryMirrors_SR : BaseSerializable
    {
        /// <summary>
        /// The parameterless constructor starts this as an empty list. Deserialize and SetRandom
        /// both add to it rather than replace it.
        /// </summary>
        public List<UInt64> Mirrors { get; protected set; }

        public QueryMirrors_SR()
        {
            this.Mirrors = new List<UInt64>();
        }

        public QueryMirrors_SR(List<UInt64> mirrors)
        {
            this.Mirrors = mirrors;
        }

        /// <summary>
        /// The list [10, 255] is written as "&lt;[&lt;A&gt;&lt;FF&gt;]&gt;", and an empty list as
        /// "&lt;[]&gt;".
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write('<');
            {
                s.Write('[');
                for (int i6 = 0; i6 < this.Mirrors.Count; i6++)
                {
                    s.Write(string.Format("<{0:X}>", this.Mirrors[i6]));
                }
                s.Write(']');
            }
            s.Write('>');
        }

        /// <summary>
        /// Returns false only when the first character is containerEndChar. Otherwise it reads the
        /// whole list and throws FormatException on a wrong delimiter.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }
            if (c[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Because elements are appended, deserializing into a list that already holds items is
            // refused. This means a populated instance cannot be refilled in place.
            if (this.Mirrors.Count > 0) throw new System.FormatException("Mirrors is not empty");
            s.Read(c, 0, 1);
            if (c[0] != '[')
            {
                throw new System.FormatException("List serialization does not start with '['");
            }
            while (true)
            {
                UInt64 _Item_0 = 0;
                // A false result marks the ']' that closes the list. Any number of elements,
                // including none, is accepted.
                bool hasMore = BaseSerializable.DeserializeUlong(s, ']', out _Item_0);
                if (hasMore)
                {
                    Mirrors.Add(_Item_0);
                }
                else
                {
                    break;
                }
            }
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(System.IO.StreamReader s)
        {
            bool hasMore = this.Deserialize(s, '*');
            if (!hasMore)
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Shorter lists sort first. Equal-length lists are compared element by element in list
        /// order, so [1, 2] and [2, 1] are not equal. A null o causes a NullReferenceException.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compareResult;

            var other = (QueryMirrors_SR)(o);

            if (this.Mirrors.Count != other.Mirrors.Count)
            {
                return this.Mirrors.Count - other.Mirrors.Count;
            }
            for (int i12 = 0; i12 < this.Mirrors.Count; i12++)
            {
                compareResult = this.Mirrors[i12].CompareTo(other.Mirrors[i12]);
                if (compareResult != 0) return compareResult;
            }
            return 0;
        }

        /// <summary>
        /// Requires an identical runtime type and then defers to CompareTo.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (this.CompareTo(obj) == 0);
        }

        public override int GetHashCode()
        {
            int a = 0;
            // Element hashes are combined in list order, so equal lists hash alike.
            foreach (UInt64 m in Mirrors) a = unchecked(a * 31 + m.GetHashCode());

            return a;
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append('<');
            sb.Append("Mirrors=");
            {
                sb.Append('[');
                for (int i9 = 0; i9 < this.Mirrors.Count; i9++)
                {
                    // Elements are printed in decimal followed by a space, so [10, 255] becomes
                    // "<Mirrors=[10 255 ] >".
                    sb.Append(this.Mirrors[i9] + " ");
                }
                sb.Append(']');
            }
            sb.Append(" ");
            sb.Append('>');
            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            {
                // Draws 0 to 999 elements and appends them after any that are already present. It
                // never clears the list first.
                int listSize_10 = rand.Next(0, 1000);
                for (int i11 = 0; i11 < listSize_10; i11++)
                {
                    UInt64 elem_0 = 0;
                    elem_0 = NextUInt64(rand);
                    Mirrors.Add(elem_0);
                }
            }
        }

    }
}
