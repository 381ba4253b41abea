/*
 * Wraps a single MirrorStatusV3_SR as a response object, adding an outer '<' and '>' around the
 * status's own serialized text. Deserialize requires those outer brackets and throws
 * FormatException when either is missing. Comparing, equality, hashing, text output and random
 * filling all delegate to the one Status member.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization {
    #region Class QueryMirrorStatusV3Rsp_SR

    public class QueryMirrorStatusV3Rsp_SR : BaseSerializable {
        #region Properties

        public MirrorStatusV3_SR Status { get; protected set;  }

        #endregion

        #region Constructors

        /// <summary>
        /// A default status is created so the wrapper's methods always have a Status to call into.
        /// </summary>
        public QueryMirrorStatusV3Rsp_SR() {
            Status = new MirrorStatusV3_SR();
        }

        public QueryMirrorStatusV3Rsp_SR(   MirrorStatusV3_SR status) 
        {
            Status = status;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A status written as "&lt;...&gt;" comes out as "&lt;&lt;...&gt;&gt;". Only the outer
        /// pair belongs to this wrapper.
        /// </summary>
        public override void Serialize(StreamWriter s) {
            s.Write("<");
            Status.Serialize(s);
            s.Write(">");
        }

        /// <summary>
        /// Returns false if the first character is containerEndChar. Otherwise it requires '&lt;',
        /// then the status, then '&gt;', and throws FormatException on either bracket mismatch.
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
                MirrorStatusV3_SR obj = new MirrorStatusV3_SR();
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
        /// Order follows Status alone. An argument of another type throws InvalidCastException at
        /// the cast.
        /// </summary>
        public override int CompareTo(object o) {
            int result;

            QueryMirrorStatusV3Rsp_SR other = (QueryMirrorStatusV3Rsp_SR) o;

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
        /// With a starting value of zero, the hash is just Status.GetHashCode().
        /// </summary>
        public override int GetHashCode() {
            int result = 0;
            {
                result += Status.GetHashCode();
            }
            return result;
        }

        /// <summary>
        /// Yields "&lt;Status=... &gt;", with a space before the closing bracket.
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
