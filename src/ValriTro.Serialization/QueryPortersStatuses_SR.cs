using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Query porters statuses.
    /// </summary>
    public class QueryPortersStatuses_SR : BaseSerializable
    {
        /// <summary>
        /// Porters
        /// </summary>
        public List<UInt64> Porters
        { get; protected set; }

        /// <summary>
        /// Default C'tor.
        /// </summary>
        public QueryPortersStatuses_SR()
        {
            // The list starts empty, not null, because Deserialize refuses a list that already has
            // entries and Serialize reads Count without a null check.
            Porters = new List<UInt64>();
        }

        public QueryPortersStatuses_SR(List<UInt64> porters)
        {
            // The caller's list is kept by reference, so later changes to it show up in this
            // query; a null list makes Serialize and CompareTo throw.
            Porters = porters;
        }

        /// <summary>
        /// Writes object to specified stream.
        /// </summary>
        /// <param name="s">Writer to serialize to.</param>
        public override void Serialize(StreamWriter s)
        {
            // start this class serializtion
            s.Write("<");
            {
                //porters
                s.Write("[");
                // Each id is written as hex in angle brackets between '[' and ']' with no count,
                // so the reader stops at ']'. For example, ids 1 and 26 are written as
                // "[<1><1A>]".
                for (int i = 0; i < Porters.Count; i++)
                {
                    s.Write(String.Format("<{0:X}>", Porters[i]));
                }
                s.Write("]");
            }
            // end this class serializtion
            s.Write(">");
        }

        /// <summary>
        /// Reads object from specified stream.
        /// </summary>
        /// <param name="s">Reader to read from.</param>
        /// <param name="containerEndChar">character indicating the end of this object serialization.
        ///                                Will be proceeded by '>'.</param>
        /// <returns>True if new instance was read, otherwise (i.e. containerEndChar) false.</returns>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] val = new char[2];
            s.Read(val, 0, 1);
            if (val[0] == containerEndChar)
                return false;
            if (val[0] != '<')
                throw new FormatException("class serialization does not start with '<'");
            // deserialize this class
            {
                //porters
                if (Porters.Count > 0) throw new FormatException("Porters is not empty");
                s.Read(val, 0, 1);
                if (val[0] != '[')
                    throw new FormatException("List serialization does not start with '['");

                while (true)
                {
                    UInt64 tmp;
                    // False means ']' was read where the next '<' would be, which ends the list;
                    // an empty list is just "[]".
                    bool retval = DeserializeUlong(s, ']', out tmp);
                    if (retval)
                    {
                        // Duplicate ids are kept in order as received.
                        Porters.Add(tmp);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // end deserialize this class
            s.Read(val, 0, 1);
            if (val[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }


        /// <summary>
        /// Reads object from specified stream.
        /// </summary>
        /// <param name="s">Reader to read from.</param>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        /// <summary>
        /// Compares this object with specified object.
        /// </summary>
        /// <param name="o">Object to compare this object with.</param>
        public override int CompareTo(Object o)
        {
            int ret;
            QueryPortersStatuses_SR other = (QueryPortersStatuses_SR)o;
            //porters
            if (Porters.Count != other.Porters.Count)
            {
                // A shorter list always sorts first, whatever its contents. The difference of two
                // counts cannot overflow, since both are non-negative ints.
                return Porters.Count - other.Porters.Count;
            }
            for (int i = 0; i < Porters.Count; i++)
            {
                ret = Porters[i].CompareTo(other.Porters[i]);
                if (ret != 0) return ret;
            }
            return 0;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with current instance.</param>
        public override bool Equals(object obj)
        {
            if (null == obj || this.GetType() != obj.GetType())
                return false;
            return 0 == CompareTo(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            int hashId = 0;
            //porters
            for (int i = 0; i < Porters.Count; i++)
            {
                hashId = unchecked(hashId * 31 + Porters[i].GetHashCode());
            }
            return hashId;
        }

        /// <summary>
        /// Converts the value of this instance to a System.String
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            {
                //porters
                sb.Append("Porters=");
                sb.Append("[");
                for (int i = 0; i < Porters.Count; i++)
                {
                    sb.Append(Porters[i] + " ");
                }
                sb.Append("]");
                sb.Append(" ");
            }
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Draws new random values for serialization fields.
        /// </summary>
        /// <param name="rand">Random number generator to use when drawing random values.</param>
        public override void SetRandom(Random rand)
        {
            //porters
            for (int count = rand.Next(0, 1000), i = 0; i < count; i++)
            {
                UInt64 tmp = 0;
                tmp = NextUInt64(rand);
                Porters.Add(tmp);
            }
        }
    }
}
