/*
 * Wraps a single 64-bit volume identifier and moves it between the object and the bracketed text
 * form, where it appears as "<<HEX>>". Deserialize reads the opening '<', the identifier and the
 * closing '>' in that order. It returns false instead when the first character is the enclosing
 * container's end marker. Comparison, equality and hashing all reduce to the identifier alone.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class DestroyLogVolume_SR : BaseSerializable
    {
        #region Members

        public ulong VolumeIdentifier { get; protected set; }

        #endregion

        #region C'tors

        public DestroyLogVolume_SR()
        {
            VolumeIdentifier = 0;
        }

        public DestroyLogVolume_SR(ulong volumeIdentifier)
        {
            VolumeIdentifier = volumeIdentifier;
        }

        #endregion

        #region Serialize member functions

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Example: identifier 4096 writes "<<1000>>".
            s.Write(String.Format("<{0:X}>", VolumeIdentifier));
            s.Write(">");
        }

        /// <summary>
        /// Any first character other than containerEndChar or '&lt;' throws, as does a missing
        /// '&gt;' after the identifier.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            ulong tmp_VolumeIdentifier = 0;
            DeserializeUlong(s, '*', out tmp_VolumeIdentifier);
            VolumeIdentifier = tmp_VolumeIdentifier;

            s.Read(cc, 0, 1);
            if (cc[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        /// <summary>
        /// '*' is passed as the end marker, so a stream starting with '*' is rejected as a failed
        /// top-level read rather than accepted as empty.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region Equals & Compare

        /// <summary>
        /// A null or differently typed argument throws from the cast or the field access. Equals
        /// checks the type before calling here.
        /// </summary>
        public override int CompareTo(object o)
        {
            int res;

            DestroyLogVolume_SR obj = (DestroyLogVolume_SR)o;
            res = VolumeIdentifier.CompareTo(obj.VolumeIdentifier);
            if (res != 0)
                return res;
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
            hc += VolumeIdentifier.GetHashCode();
            return hc;
        }

        #endregion

        /// <summary>
        /// The identifier is shown in decimal, e.g. "&lt;VolumeIdentifier=4096 &gt;", unlike the
        /// hex that Serialize writes.
        /// </summary>
        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("VolumeIdentifier=");
            objsb.Append(VolumeIdentifier + " ");
            objsb.Append(">");
            return objsb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
        }
    }
}
