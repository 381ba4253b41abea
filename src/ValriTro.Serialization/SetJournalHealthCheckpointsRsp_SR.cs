namespace ValriTro.Serialization
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Reply to setting journal health checkpoints. It carries an overall return code and one
    /// return code per mirror id.
    /// </summary>
    public class SetJournalHealthCheckpointsRsp_SR : BaseSerializable
    {

        public ReturnCode_SR ReturnCode { get; protected set; } 


        public Dictionary<UInt64, ReturnCode_SR> MirrorsToReturnCodeMap { get; protected set; } 

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetJournalHealthCheckpointsRsp_SR()
        {
            this.ReturnCode = ReturnCode_SR.RC__SUCCESS;
            this.MirrorsToReturnCodeMap = new Dictionary<UInt64,  ReturnCode_SR>();
        }

         /// <summary>
        /// Constructor for SetJournalHealthCheckpointsRsp_SR
        /// </summary>
        public SetJournalHealthCheckpointsRsp_SR(ReturnCode_SR returnCode, Dictionary<UInt64, ReturnCode_SR> mirrorsToReturnCodeMap)
        {
            this.ReturnCode = returnCode;
            // The caller's dictionary is stored directly. Later changes the caller makes to it
            // show up in this message.
            this.MirrorsToReturnCodeMap = mirrorsToReturnCodeMap;
        }

        /// <summary>
        /// Serializes SetJournalHealthCheckpointsRsp_SR to StreamWritter
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", (int)this.ReturnCode));
            s.Write("{");
            // Enumeration order is not defined, so equal maps may produce different text. Use
            // Equals when comparing, not the serialized strings.
            foreach (KeyValuePair<UInt64, ReturnCode_SR> entry in this.MirrorsToReturnCodeMap)
            {
                s.Write(String.Format("<{0:X}>", entry.Key));
                // Each entry is written as two adjacent hex fields: the mirror id, then the int
                // value of the code. Mirror 16 with code 2 gives <10><2>.
                s.Write(String.Format("<{0:X}>", (int)entry.Value));
            }
            s.Write("}");
            s.Write(">");
        }

        /// <summary>
        /// Deserializes a C# object from a StreamReader.
        /// <param name="s">The source stream.</param>
        /// <param name="containerEndChar">containerEndChar the character which terminates the container.</param>
        /// @return true if data deserialized. Otherwise false.
        /// @exception FormatException if the string is not well-formed.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] unit = new char[2];


            s.Read(unit, 0, 1);
            if (unit[0] == containerEndChar)
            {
                // container end character
                return false;
            }

            if (unit[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // now read the first member
            ReturnCode_SR tempReturnCode = ReturnCode_SR.RC__SUCCESS;
            BaseSerializable.DeserializeEnum<ReturnCode_SR>(s, '*', out tempReturnCode);
            this.ReturnCode = tempReturnCode;


            // now read MirrorsToReturnCodeMap member
            if (this.MirrorsToReturnCodeMap.Count > 0) throw new System.FormatException("MirrorsToReturnCodeMap is not empty");

            // check Dictionary start token
            s.Read(unit, 0, 1);
            if (unit[0] != '{') throw new System.FormatException("Dictionary serialization does not start with '{'");

            // deserialize key + value
            for(;;)
            {
                bool res;
                UInt64 key = 0;

                // '}' where a key should be ends the map cleanly. DeserializeUlong returns false
                // in that case.
                res = BaseSerializable.DeserializeUlong(s, '}', out key);
                if (res == false)
                {
                    break; // dictionary end token
                }

                ReturnCode_SR val = ReturnCode_SR.RC__SUCCESS;
                // If '}' is found after a key, no code follows it. That is rejected.
                res = BaseSerializable.DeserializeEnum<ReturnCode_SR>(s, '}', out val);
                if (res == true)
                {
                    // A repeated key replaces the earlier code.
                    this.MirrorsToReturnCodeMap[key] = val;
                }
                else
                {
                    throw new System.Exception("Unexpected dictionary value format");
                }
            }
            
            // now read termination character;
            s.Read(unit, 0, 1);
            if (unit[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Deserializes a C# object from a StreamReader.
        /// <param name="s">The source stream.</param>
        /// @exception FormatException if the string is not well-formed.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (this.Deserialize(s, '*') == false) {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Provides an ordering between 2 objects of this type.
        /// </summary>
        public override int CompareTo(object o)
        {
            int result;

            SetJournalHealthCheckpointsRsp_SR otherT = (SetJournalHealthCheckpointsRsp_SR)o;
            result = this.ReturnCode.CompareTo(otherT.ReturnCode);
            if (result != 0)
                return result;


            // compare dictionary size
            if (this.MirrorsToReturnCodeMap.Count != otherT.MirrorsToReturnCodeMap.Count)
            {
                // Maps with different entry counts are ordered by size alone. Keys and values are
                // compared only when the sizes match.
                return this.MirrorsToReturnCodeMap.Count - otherT.MirrorsToReturnCodeMap.Count;
            }

            // compare dictionary keys and values
            SortedDictionary<UInt64, ReturnCode_SR> thisSorted = new SortedDictionary<UInt64, ReturnCode_SR>(this.MirrorsToReturnCodeMap);
            SortedDictionary<UInt64, ReturnCode_SR> otherSorted = new SortedDictionary<UInt64, ReturnCode_SR>(otherT.MirrorsToReturnCodeMap);
            IEnumerator<KeyValuePair<UInt64, ReturnCode_SR>> thisItr = thisSorted.GetEnumerator();
            IEnumerator<KeyValuePair<UInt64, ReturnCode_SR>> otherItr = otherSorted.GetEnumerator();
            while (thisItr.MoveNext() && otherItr.MoveNext())
            {
                KeyValuePair<UInt64, ReturnCode_SR> thisCurrent = thisItr.Current;
                KeyValuePair<UInt64, ReturnCode_SR> otherCurrent = otherItr.Current;

                result = thisCurrent.Key.CompareTo(otherCurrent.Key);
                if (result != 0)
                {
                    return result;
                }

                result = thisCurrent.Value.CompareTo(otherCurrent.Value);
                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        }
        /// <summary>
        /// Determines whether the given object has the same type and member values as this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            else
            {
                    return (this.CompareTo(obj) == 0);
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hash = 0;
            hash += ReturnCode.GetHashCode();
            // Only the count is hashed, which is enough to stay consistent with equality.
            hash += MirrorsToReturnCodeMap.Count.GetHashCode();


            return hash;
        }

        /// <summary>
        /// Returns a string describing this object.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            sb.Append("ReturnCode=");
            sb.Append(this.ReturnCode.ToString());
            sb.Append(" ");
            sb.Append("MirrorsToReturnCodeMap=");
            sb.Append("{");
            foreach (KeyValuePair<UInt64, ReturnCode_SR> entry in this.MirrorsToReturnCodeMap)
            {
                sb.Append(entry.Key + "=>");
                sb.Append(entry.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");
            sb.Append(">");


            return sb.ToString();
        }

        /// <summary>
        /// Sets the fields in this object to new random values.
        /// </summary>
        /// <param name="rand">
        /// Generator of random values
        /// </param>
        public override void SetRandom(Random rand)
        {
            // Values 0–99 are cast regardless of which ones the enum defines.
            this.ReturnCode = (ReturnCode_SR)rand.Next(0, 100);

            // create random number of dictionary entries
            int dictCount = rand.Next(0, 1000);
            for(int i = 0; i < dictCount; i++)
            {
            // randomize key of dictionary entry
            UInt64 key = 0;
            key = BaseSerializable.NextUInt64(rand);

            // randomize value of dictionary entry
            ReturnCode_SR val = ReturnCode_SR.RC__SUCCESS;
            val = (ReturnCode_SR)rand.Next(0, 100);

            // add key & value to dictionary
            this.MirrorsToReturnCodeMap[key] = val;
            }



        }

    }
}
