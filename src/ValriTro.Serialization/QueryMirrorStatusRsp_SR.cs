/*
 * Wraps a single MirrorStatus_SR as a response object, adding its own pair of angle brackets
 * around the status's serialized text. Deserialize expects exactly that nesting and throws
 * FormatException when either outer bracket is missing. Comparison, equality, hashing, text output
 * and random filling all pass through to the one Status member.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization {
    #region Class QueryMirrorStatusRsp_SR

    public class QueryMirrorStatusRsp_SR : BaseSerializable {
        #region Properties

        public MirrorStatus_SR Status { get; protected set;  }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with a default status so that Serialize and the other methods never reach a null
        /// Status.
        /// </summary>
        public QueryMirrorStatusRsp_SR() {
            Status = new MirrorStatus_SR();
        }

        public QueryMirrorStatusRsp_SR(   MirrorStatus_SR status) 
        {
            Status = status;
        }

        #endregion

        #region Methods

        /// <summary>
        /// If the status writes "&lt;...&gt;", the output is "&lt;&lt;...&gt;&gt;". The outer pair
        /// belongs to this wrapper.
        /// </summary>
        public override void Serialize(StreamWriter s) {
            s.Write("<");
            Status.Serialize(s);
            s.Write(">");
        }

        /// <summary>
        /// Returns false if the first character is containerEndChar and throws unless the status is
        /// enclosed by '&lt;' and '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar) {
            char[] cs = new char[2];
            s.Read(cs, 0, 1);
            if (cs[0] == containerEndChar) {
                return false;
            }
            if (cs[0] != '<') {
                throw new FormatException("class serialization does not start with '<'");
            }

            {
                MirrorStatus_SR obj = new MirrorStatus_SR();
                obj.Deserialize(s, '*');
                Status = obj;
            }

            s.Read(cs, 0, 1);
            if (cs[0] != '>') {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s) {
            if (!Deserialize(s, '*')) {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// The ordering is exactly the ordering of Status. A wrong type throws InvalidCastException
        /// at the cast.
        /// </summary>
        public override int CompareTo(object o) {
            int result;

            QueryMirrorStatusRsp_SR other = (QueryMirrorStatusRsp_SR) o;

            result = Status.CompareTo(other.Status);
            if (result != 0) return result;

            return 0;
        }

        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Starting from zero, the result equals Status.GetHashCode().
        /// </summary>
        public override int GetHashCode() {
            int result = 0;
            {
                result += Status.GetHashCode();
            }
            return result;
        }

        /// <summary>
        /// Gives "&lt;Status=... &gt;", with a space before the closing bracket.
        /// </summary>
        public override String ToString() {
            StringBuilder result = new StringBuilder();

            result.Append("<");
            result.Append("Status=");
            result.Append(Status.ToString());
            result.Append(" ");
            result.Append(">");

            return result.ToString();
        }

        public override void SetRandom(Random rand) {
            Status.SetRandom(rand);
        }

        #endregion
    }

    #endregion
}
