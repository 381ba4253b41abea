using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// A single volume ID, written as &lt;&lt;hex&gt;&gt;.
    /// </summary>
    public class ProtectedVolumeIdentifier_SR : BaseSerializable
    {
        #region data members

        public ulong VolumeIdentifier { get; protected set; }

        #endregion

        #region constructor-related members and methods

        public ProtectedVolumeIdentifier_SR()
        {
            VolumeIdentifier = default(ulong);
        }

        public ProtectedVolumeIdentifier_SR(ulong volumeIdentifier)
        {
            VolumeIdentifier = volumeIdentifier;
        }

        #endregion

        #region serialization-related members and methods

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", VolumeIdentifier));
            s.Write(">");
        }

        /// <summary>
        /// Returns false if the first char is containerEndChar; otherwise it reads one hex ulong
        /// and expects the closing '&gt;'.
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

            // With '*' as the end char, the value is required, as in the other messages.
            DeserializeUlong(s, '*', out ulong fieldtmpVolumeIdentifier);
            VolumeIdentifier = fieldtmpVolumeIdentifier;

            // Read the deserialization end character
            s.Read(ch, 0, 1);
            if (ch[0] != '>')
                throw new FormatException("class serialization does not end with '>'");

            return true; // created a ProtectedVolumeIdentifier_SR
        }

        /// <summary>
        /// A message that starts with '*' is rejected here, not taken as an empty container.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        public override int CompareTo(object o)
        {
            int compRes;
            ProtectedVolumeIdentifier_SR temp = (ProtectedVolumeIdentifier_SR)o;
            compRes = VolumeIdentifier.CompareTo(temp.VolumeIdentifier);
            if (compRes != 0) return compRes;
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// Hashing the ulong alone keeps the hash consistent with CompareTo.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += VolumeIdentifier.GetHashCode();
            return ret;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<");
            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
        }
        #endregion
    }
}
