/*
 * Holds an ordered list of 64-bit volume identifiers and converts it to and from bracketed text,
 * with each identifier as '<HEX>' inside '[' and ']' and the whole wrapped in '<' and '>'.
 * Deserialize reads identifiers until the reader reports the closing bracket, appending them in
 * order. CompareTo is order-sensitive while GetHashCode is a plain sum, so reordered lists hash
 * alike without being equal.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class QueryProtectedVolumesStrideStatus_SR : BaseSerializable
    {
        #region Members

        public List<ulong> VolumesList { get; protected set; }

        #endregion

        #region C'tors

        public QueryProtectedVolumesStrideStatus_SR()
        {
            VolumesList = new List<ulong>();
        }

        public QueryProtectedVolumesStrideStatus_SR(List<ulong> volumesList)
        {
            VolumesList = volumesList;
        }

        #endregion

        #region Serialize member functions

        /// <summary>
        /// Example: identifiers 1 and 255 write "&lt;[&lt;1&gt;&lt;FF&gt;]&gt;", and an empty list
        /// writes "&lt;[]&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("[");
            {
                for (int i = 0; i < VolumesList.Count; i++)
                {
                    s.Write(String.Format("<{0:X}>", VolumesList[i]));
                }
            }
            s.Write("]");
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character is containerEndChar, which is how an enclosing
        /// container learns it has ended.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            // The list is filled in place, so it must be empty before reading; the default
            // constructor provides that.
            if (VolumesList.Count > 0)
                throw new FormatException("VolumesList is not empty");
            s.Read(cc, 0, 1);
            if (cc[0] != '[') throw new FormatException("List serialization does not start with '['");
            while (true)
            {
                ulong item = new ulong();
                // A false result is taken as the closing ']' and ends the loop. Duplicate
                // identifiers are all kept.
                bool res = DeserializeUlong(s, ']', out item);
                if (res)
                {
                    VolumesList.Add(item);
                    continue;
                }
                break;
            }

            s.Read(cc, 0, 1);
            if (cc[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region Equals & Compare

        public override int CompareTo(object o)
        {
            int res;

            QueryProtectedVolumesStrideStatus_SR obj = (QueryProtectedVolumesStrideStatus_SR)o;
            // Length decides first; for example, 1 item against 3 returns -2. After that, the
            // first position holding different identifiers decides.
            if (VolumesList.Count != obj.VolumesList.Count)
                return VolumesList.Count - obj.VolumesList.Count;
            for (int i = 0; i < VolumesList.Count; i++)
            {
                res = VolumesList[i].CompareTo(obj.VolumesList[i]);
                if (res != 0)
                    return res;
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int hc = 0;
            foreach (ulong volume in VolumesList) hc += volume.GetHashCode();
            return hc;
        }

        #endregion

        /// <summary>
        /// Identifiers print in decimal, each followed by a space, e.g. "&lt;VolumesList=[1 255 ]
        /// &gt;".
        /// </summary>
        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("VolumesList=");
            objsb.Append("[");
            {
                for (int i = 0; i < VolumesList.Count; i++)
                {
                    objsb.Append(VolumesList[i] + " ");
                }
            }
            objsb.Append("]");
            objsb.Append(" ");
            objsb.Append(">");
            return objsb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // Appends to the current list; a fresh instance ends with 0 to 999 identifiers.
            int sizeVolumesList = rand.Next(0, 1000);
            for (int i = 0; i < sizeVolumesList; i++)
            {
                ulong elemVolumesList = 0;
                elemVolumesList = NextUInt64(rand);
                VolumesList.Add(elemVolumesList);
            }
        }
    }
}
