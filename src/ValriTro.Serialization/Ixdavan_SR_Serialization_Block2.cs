/*
 * Defines request and response messages for querying peer status, and each one turns itself into a
 * nested bracketed text form and back. Every object here is written as '<', then its fields, then
 * '>'. Scalar fields appear as '<hex>', nested objects are inlined, and a dictionary sits between
 * '{' and '}' as alternating keys and values. Reading repeats writing field by field in the same
 * order. The two-argument Deserialize returns false when its first character is the caller's end
 * marker, which lets container loops stop. Comparison, equality and hashing use the same fields,
 * and Equals delegates to CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
    //// <summary>
    /// request for QueryPeerVraV2
    /// </summary>
    public class QueryPeerVraV2_SR : BaseSerializable
    {
        /// <summary>
        /// Default state has identifier 0, which serializes as "&lt;&lt;0&gt;&gt;".
        /// </summary>
        public QueryPeerVraV2_SR()
        {
            PeerVraIdentifier = 0;
        }

        public QueryPeerVraV2_SR(
            ulong peerVraIdentifier
            )
        {
            this.PeerVraIdentifier = peerVraIdentifier;
        }

        public ulong PeerVraIdentifier { get; protected set; }


        #region Serialization

        /// <summary>
        /// Writes the outer '&lt;', then the identifier as uppercase hex inside its own angle
        /// brackets, then '&gt;'. For example, identifier 255 produces "&lt;&lt;FF&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", PeerVraIdentifier));
            s.Write(">");
        }

        /// <summary>
        /// Reads one object and returns true. It returns false after consuming only the first
        /// character when that character equals containerEndChar. A first character other than
        /// '&lt;', or a final character other than '&gt;', raises FormatException.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Reads the '<hex>' field written by Serialize, passing '*' as the end marker; the
            // writer always emits '<' at this position.
            DeserializeUlong(s, '*', out ulong PeerVraIdentifier);
            this.PeerVraIdentifier = PeerVraIdentifier;

            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Top-level entry point. Serialize always starts with '&lt;', so a false result means the
        /// stream began with '*', and that is reported as a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// Orders by PeerVraIdentifier alone. The cast throws InvalidCastException when o is
        /// another type; Equals checks the type first, so the cast always succeeds when called from
        /// there.
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            QueryPeerVraV2_SR other = (QueryPeerVraV2_SR)o;
            retVal = PeerVraIdentifier.CompareTo(other.PeerVraIdentifier);
            if (retVal != 0) return retVal;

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
        /// The hash is just the identifier's hash, so objects that compare equal also hash equal.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;

            ret += this.PeerVraIdentifier.GetHashCode();
            return ret;
        }

#endregion

#region Print
        /// <summary>
        /// Builds a readable form, not the wire form: values are decimal and each is followed by a
        /// space. For example, identifier 255 gives "&lt;PeerVraIdentifier=255 &gt;".
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("PeerVraIdentifier=");
            ret.Append(this.PeerVraIdentifier.ToString());
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Replaces the identifier with a value drawn from rand through NextUInt64.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            this.PeerVraIdentifier = NextUInt64(rand);
        }
#endregion
    }

    //// <summary>
    /// peer vra status -- new verion with network settings and connection status
    /// </summary>
    public class PeerVraStatusV2_SR : BaseSerializable
    {
        /// <summary>
        /// Defaults are identifier 0, a fresh settings object and NOT_CONNECTED, so a default
        /// object already holds a non-null settings instance for Serialize to call into.
        /// </summary>
        public PeerVraStatusV2_SR()
        {
            Identifier = 0;
            NetworkSettings = new PeerVraNetworkSettingsV2_SR();
            ConnectionStatus = VraConnectionStatus_SR.VRA_CONNECTION_STATUS__NOT_CONNECTED;
        }

        /// <summary>
        /// networkSettings is stored by reference and must not be null, because Serialize,
        /// CompareTo, GetHashCode, ToString and SetRandom all call methods on it.
        /// </summary>
        public PeerVraStatusV2_SR(
            ulong identifier,
            PeerVraNetworkSettingsV2_SR networkSettings,
            VraConnectionStatus_SR connectionStatus
            )
        {
            this.Identifier = identifier;
            this.NetworkSettings = networkSettings;
            this.ConnectionStatus = connectionStatus;
        }

        public ulong Identifier { get; protected set; }
        public PeerVraNetworkSettingsV2_SR NetworkSettings { get; protected set; }
        public VraConnectionStatus_SR ConnectionStatus { get; protected set; }


        #region Serialization

        /// <summary>
        /// Wire order is identifier, then the nested settings object, then the status enum as its
        /// int value in hex. For example, identifier 16 and status value 2 give "&lt;&lt;10&gt;" +
        /// settings + "&lt;2&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", Identifier));
            NetworkSettings.Serialize(s);
            s.Write(String.Format("<{0:X}>", (int)ConnectionStatus));
            s.Write(">");
        }

        /// <summary>
        /// Reads the three fields in exactly the order Serialize writes them. Swapping any two
        /// steps would misread the stream, because nothing in the text names a field.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            DeserializeUlong(s, '*', out ulong Identifier);
            this.Identifier = Identifier;
            // Reads into a new settings object and then assigns it, replacing the instance the
            // constructor created.
            PeerVraNetworkSettingsV2_SR NetworkSettings = new PeerVraNetworkSettingsV2_SR();
            NetworkSettings.Deserialize(s, '*');
            this.NetworkSettings = NetworkSettings;
            // The NOT_CONNECTED starting value is always overwritten, because DeserializeEnum
            // assigns it through an out parameter.
            VraConnectionStatus_SR ConnectionStatus = VraConnectionStatus_SR.VRA_CONNECTION_STATUS__NOT_CONNECTED;
            DeserializeEnum(s, '*', out ConnectionStatus);
            this.ConnectionStatus = ConnectionStatus;

            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// Compares identifier first, then settings, then status by its underlying enum value; the
        /// first nonzero result decides. So two statuses with the same identifier are ordered by
        /// their settings.
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            PeerVraStatusV2_SR other = (PeerVraStatusV2_SR)o;
            retVal = Identifier.CompareTo(other.Identifier);
            if (retVal != 0) return retVal;
            retVal = NetworkSettings.CompareTo(other.NetworkSettings);
            if (retVal != 0) return retVal;
            retVal = ConnectionStatus.CompareTo(other.ConnectionStatus);
            if (retVal != 0) return retVal;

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
        /// Sums the three field hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;

            ret += this.Identifier.GetHashCode();
            ret += this.NetworkSettings.GetHashCode();
            ret += this.ConnectionStatus.GetHashCode();
            return ret;
        }

#endregion

#region Print
        /// <summary>
        /// ConnectionStatus prints as its enum name, or as its number when the value names no
        /// member.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("Identifier=");
            ret.Append(this.Identifier.ToString());
            ret.Append(" ");
            ret.Append("NetworkSettings=");
            ret.Append(this.NetworkSettings.ToString());
            ret.Append(" ");
            ret.Append("ConnectionStatus=");
            ret.Append(this.ConnectionStatus.ToString());
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Changes the existing NetworkSettings instance in place instead of replacing it. The
        /// status is an int from 0 to 99 cast directly to the enum.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            this.Identifier = NextUInt64(rand);
            this.NetworkSettings.SetRandom(rand);
            this.ConnectionStatus = (VraConnectionStatus_SR)rand.Next(0, 100);
        }
#endregion
    }

    //// <summary>
    /// response for QueryPeerVraV2 (not v2) request -- new verion with network settings and connection status
    /// </summary>
    public class QueryPeerVraV2Rsp_SR : BaseSerializable
    {
        /// <summary>
        /// Starts with a default status object, so Serialize has a non-null value to write before
        /// any data is set.
        /// </summary>
        public QueryPeerVraV2Rsp_SR()
        {
            PeerVraStatus = new PeerVraStatusV2_SR();
        }

        public QueryPeerVraV2Rsp_SR(
            PeerVraStatusV2_SR peerVraStatus
            )
        {
            this.PeerVraStatus = peerVraStatus;
        }

        public PeerVraStatusV2_SR PeerVraStatus { get; protected set; }


        #region Serialization

        /// <summary>
        /// Wraps the nested status in one more pair of angle brackets. The status itself begins
        /// with '&lt;', so a default response opens with "&lt;&lt;&lt;0&gt;": outer bracket, status
        /// bracket, then identifier 0.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            PeerVraStatus.Serialize(s);
            s.Write(">");
        }

        /// <summary>
        /// Returns false only when the first character is containerEndChar. Otherwise it expects
        /// '&lt;', the whole nested status, and then its own closing '&gt;' after the status's
        /// closing '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Reads into a fresh status object and then replaces the one the constructor created.
            PeerVraStatusV2_SR PeerVraStatus = new PeerVraStatusV2_SR();
            PeerVraStatus.Deserialize(s, '*');
            this.PeerVraStatus = PeerVraStatus;

            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// Ordering and equality come entirely from the nested status's CompareTo.
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            QueryPeerVraV2Rsp_SR other = (QueryPeerVraV2Rsp_SR)o;
            retVal = PeerVraStatus.CompareTo(other.PeerVraStatus);
            if (retVal != 0) return retVal;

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
        /// The hash is the nested status's hash.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;

            ret += this.PeerVraStatus.GetHashCode();
            return ret;
        }

#endregion

#region Print
        /// <summary>
        /// Prints the nested status's ToString inside "&lt;PeerVraStatus= &gt;".
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("PeerVraStatus=");
            ret.Append(this.PeerVraStatus.ToString());
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Fills the existing nested status in place from rand.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            this.PeerVraStatus.SetRandom(rand);
        }
#endregion
    }

    //// <summary>
    /// response for QueryPeerVras (not v2) -- new verion with network settings and connection status
    /// </summary>
    public class QueryPeerVrasV2Rsp_SR : BaseSerializable
    {
        /// <summary>
        /// Defaults are RC__SUCCESS and an empty dictionary, which is the state Deserialize
        /// requires before it adds entries.
        /// </summary>
        public QueryPeerVrasV2Rsp_SR()
        {
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            PeerVrasStatus = new Dictionary<ulong, PeerVraStatusV2_SR>();
        }

        /// <summary>
        /// The dictionary is stored by reference, not copied, so later changes the caller makes to
        /// it show up here.
        /// </summary>
        public QueryPeerVrasV2Rsp_SR(
            ReturnCode_SR returnCode,
            Dictionary<ulong, PeerVraStatusV2_SR> peerVrasStatus
            )
        {
            this.ReturnCode = returnCode;
            this.PeerVrasStatus = peerVrasStatus;
        }

        public ReturnCode_SR ReturnCode { get; protected set; }
        public Dictionary<ulong, PeerVraStatusV2_SR> PeerVrasStatus { get; protected set; }


        #region Serialization

        /// <summary>
        /// Writes '&lt;', the return code as '&lt;hex&gt;', then '{', then each entry as a
        /// '&lt;hex&gt;' key followed by its value object, then '}' and '&gt;'. Entries go out in
        /// the dictionary's enumeration order. For example, return code 0 with one entry keyed 26
        /// gives "&lt;&lt;0&gt;{&lt;1A&gt;" + value + "}&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", (int)ReturnCode));
            // serialize dictionary
            s.Write("{");
            foreach( KeyValuePair<ulong, PeerVraStatusV2_SR> entry in PeerVrasStatus )
            {
                s.Write(String.Format("<{0:X}>", entry.Key));
                entry.Value.Serialize(s);
            }
            s.Write("}");
            s.Write(">");
        }

        /// <summary>
        /// Reads the return code, then the brace-delimited entries, then the closing '&gt;'.
        /// Returns false only when the very first character is containerEndChar.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            DeserializeEnum(s, '*', out ReturnCode_SR ReturnCode);
            this.ReturnCode = ReturnCode;

            // Entries are added onto the existing dictionary, so a non-empty one is rejected
            // before anything is read.
            if (PeerVrasStatus.Count > 0)
                throw new FormatException("PeerVrasStatus is not empty");
            s.Read(buf, 0, 1);
            if (buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");
            // Each pass first reads a key with '}' as the end marker, and a false result ends the
            // loop. Otherwise a value object must follow; a missing value raises a plain
            // Exception, not a FormatException.
            while (true)
            {
                if (!DeserializeUlong(s, '}', out ulong key))
                    break;

                PeerVraStatusV2_SR value = new PeerVraStatusV2_SR();
                if (value.Deserialize(s, '}') == true)
                {
                    // Assigning through the indexer means a key repeated in the stream keeps only
                    // its last value.
                    this.PeerVrasStatus[key] = value;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
            
            // The object's own '>' must follow the '}' consumed by the key read.
            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// Orders by return code first, then by entry count, then by entries in ascending key
        /// order, comparing each key before its value.
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            QueryPeerVrasV2Rsp_SR other = (QueryPeerVrasV2Rsp_SR)o;
            retVal = ReturnCode.CompareTo(other.ReturnCode);
            if (retVal != 0) return retVal;

            // dictionary does not respect order so we convert to sorted 
            // before iterating
            if (this.PeerVrasStatus.Count != other.PeerVrasStatus.Count)
            {
                // Counts are never negative, so the difference stays within int range. For
                // example, 3 entries against 5 gives -2.
                return this.PeerVrasStatus.Count - other.PeerVrasStatus.Count;
            }
            // Sorting by key makes the result independent of insertion order. For example, maps
            // holding keys 5 then 2 and keys 2 then 5 are both walked as key 2, then 5.
            var thisSorted = new SortedDictionary<ulong, PeerVraStatusV2_SR>(this.PeerVrasStatus);
            var otherSorted = new SortedDictionary<ulong, PeerVraStatusV2_SR>(other.PeerVrasStatus);
            var thisEnu = thisSorted.GetEnumerator();
            var otherEnu = otherSorted.GetEnumerator();
            // Counts are equal at this point, so both enumerators run out on the same pass.
            while (thisEnu.MoveNext() && otherEnu.MoveNext())
            {
                var thisEntry = thisEnu.Current;
                var otherEntry = otherEnu.Current;
                retVal = thisEntry.Key.CompareTo(otherEntry.Key);
                if (retVal != 0) return retVal;
                retVal = thisEntry.Value.CompareTo(otherEntry.Value);
                if (retVal != 0) return retVal;
            }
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
        /// Each entry adds key hash * 31 + value hash to a running sum. Addition does not depend on
        /// order, so enumeration order cannot change the result, in line with the key-sorted
        /// CompareTo.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;

            ret += this.ReturnCode.GetHashCode();
            foreach (KeyValuePair<ulong, PeerVraStatusV2_SR> entry in PeerVrasStatus)
            {
                ret += entry.Key.GetHashCode() * 31 + entry.Value.GetHashCode();
            }
            return ret;
        }

#endregion

#region Print
        /// <summary>
        /// Lists entries as key=&gt;value in the dictionary's enumeration order, which may differ
        /// between maps that compare equal.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("ReturnCode=");
            ret.Append(this.ReturnCode.ToString());
            ret.Append(" ");
            ret.Append("PeerVrasStatus=");
            ret.Append("{");
            foreach (KeyValuePair<ulong, PeerVraStatusV2_SR> entry in PeerVrasStatus)
            {
                ret.Append(entry.Key + "=>");
                ret.Append(entry.Value + " ");
            }
            ret.Append("}");
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Draws a return code from 0 to 99 and makes 0 to 999 entries with random keys, adding
        /// them to the current dictionary without clearing it. A repeated key replaces its earlier
        /// value, so the final count can be below numEntries.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            int numEntries = rand.Next(0, 1000);
            for( int i=0; i<numEntries; i++ )
            {
                ulong key = NextUInt64(rand);
                PeerVraStatusV2_SR val = new PeerVraStatusV2_SR();
                val.SetRandom(rand);
                this.PeerVrasStatus[key] = val;
            }
        }
#endregion
    }
}
