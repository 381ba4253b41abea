/*
 * Pairs a 64-bit snapshot age with a StrideStatus_SR value and converts them to and from bracketed
 * text, with the age as '<HEX>' and the status as its integer value in hex. The default
 * constructor starts with age 0 and status READY, and Deserialize uses READY as the placeholder
 * before reading the status. CompareTo orders by age and then by the status's underlying value.
 * Equals and GetHashCode follow the same two fields.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class ProtectedVolumeStrideStatus_SR : BaseSerializable
    {
        #region Members

        public ulong SnapshotAgeMs { get; protected set; }
        public StrideStatus_SR Status { get; protected set; }

        #endregion

        #region C'tors

        public ProtectedVolumeStrideStatus_SR()
        {
            SnapshotAgeMs = 0;
            Status = StrideStatus_SR.READY;
        }

        public ProtectedVolumeStrideStatus_SR(ulong snapshotAgeMs, StrideStatus_SR status)
        {
            SnapshotAgeMs = snapshotAgeMs;
            Status = status;
        }

        #endregion

        #region Serialize member functions

        /// <summary>
        /// Example: age 1500 with a status whose value is 2 writes "&lt;&lt;5DC&gt;&lt;2&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", SnapshotAgeMs));
            s.Write(String.Format("<{0:X}>", (int)Status));
            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            ulong tmp_SnapshotAgeMs = 0;
            DeserializeUlong(s, '*', out tmp_SnapshotAgeMs);
            SnapshotAgeMs = tmp_SnapshotAgeMs;
            StrideStatus_SR tmp_Status = StrideStatus_SR.READY;
            // The enum is read from its hex integer form, matching the (int) cast in Serialize.
            DeserializeEnum<StrideStatus_SR>(s, '*', out tmp_Status);
            Status = tmp_Status;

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

        /// <summary>
        /// Age decides first; for example, 100 sorts before 250 whatever the statuses are. Enum
        /// CompareTo then orders by underlying value.
        /// </summary>
        public override int CompareTo(object o)
        {
            int res;

            ProtectedVolumeStrideStatus_SR obj = (ProtectedVolumeStrideStatus_SR)o;
            res = SnapshotAgeMs.CompareTo(obj.SnapshotAgeMs);
            if (res != 0)
                return res;
            res = Status.CompareTo(obj.Status);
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
            hc += SnapshotAgeMs.GetHashCode();
            hc += Status.GetHashCode();
            return hc;
        }

        #endregion

        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("SnapshotAgeMs=");
            objsb.Append(SnapshotAgeMs + " ");
            objsb.Append("Status=");
            // Status prints by name for defined values and as a number otherwise.
            objsb.Append(Status + " ");
            objsb.Append(">");
            return objsb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            SnapshotAgeMs = NextUInt64(rand);
            // Any integer from 0 to 99 is cast to the enum, so values without a named member can
            // appear.
            Status = (StrideStatus_SR)(rand.Next(0, 100));
        }
    }
}
