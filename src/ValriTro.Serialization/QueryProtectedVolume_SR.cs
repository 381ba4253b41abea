/*
 * Wraps a single 64-bit number and moves it between the object and the text form "<<hex>>". The
 * bool Deserialize parses that form and returns false if a parent container's end character
 * appears first. Ordering, equality and hashing all come from that one number.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class QueryProtectedVolume_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }

        public QueryProtectedVolume_SR()
        {
            this.VolumeIdentifier = 0;
        }

        public QueryProtectedVolume_SR(UInt64 volumeIdentifier)
        {
            this.VolumeIdentifier = volumeIdentifier;
        }

        /// <summary>
        /// For example, an identifier of 255 is written as "&lt;&lt;FF&gt;&gt;".
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write('<');
            s.Write(string.Format("<{0:X}>", this.VolumeIdentifier));
            s.Write('>');
        }

        /// <summary>
        /// The inner number is read up to '*' and its success flag is not consulted. Only the outer
        /// '&lt;' and '&gt;' are checked here.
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

            UInt64 _VolumeIdentifier_0 = 0;
            BaseSerializable.DeserializeUlong(s, '*', out _VolumeIdentifier_0);
            VolumeIdentifier = _VolumeIdentifier_0;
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
        /// The result is simply the unsigned comparison of the two identifiers. A null o causes a
        /// NullReferenceException, and another type causes an InvalidCastException.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compareResult;

            var other = (QueryProtectedVolume_SR)(o);

            compareResult = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (compareResult != 0) return compareResult;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (this.CompareTo(obj) == 0);
        }

        /// <summary>
        /// The hash is the identifier's own hash, so equal identifiers always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int a = 0;
            a += VolumeIdentifier.GetHashCode();

            return a;
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append('<');
            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier);
            sb.Append(" ");
            sb.Append('>');
            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {

            // The identifier is produced by the NextUInt64 helper that the base class provides.
            this.VolumeIdentifier = BaseSerializable.NextUInt64(rand);

        }
    }
}
