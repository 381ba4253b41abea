namespace ValriTro.Serialization
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Reply to an iterative checkpoint query. It holds an overall return code and a checkpoint
    /// status per mirror id.
    /// </summary>
    public class QueryCheckpointsIterativelyRsp_SR : BaseSerializable
    {

        public ReturnCode_SR ReturnCode { get; protected set; } 


        public Dictionary<UInt64, CheckpointStatusIteratively_SR> MirrorsToCheckpointsStatusMap { get; protected set; } 

        /// <summary>
        /// Default constructor.
        /// </summary>
        public QueryCheckpointsIterativelyRsp_SR()
        {
            this.ReturnCode = ReturnCode_SR.RC__SUCCESS;
            this.MirrorsToCheckpointsStatusMap = new Dictionary<UInt64,  CheckpointStatusIteratively_SR>();
        }                     

         /// <summary>
        /// Constructor for QueryCheckpointsIterativelyRsp_SR
        /// </summary>
        public QueryCheckpointsIterativelyRsp_SR(ReturnCode_SR returnCode, Dictionary<UInt64, CheckpointStatusIteratively_SR> mirrorsToCheckpointsStatusMap)
        {
            this.ReturnCode = returnCode;
            // The dictionary is kept by reference.
            this.MirrorsToCheckpointsStatusMap = mirrorsToCheckpointsStatusMap;
        }                     

        /// <summary>
        /// Serializes QueryCheckpointsIterativelyRsp_SR to StreamWritter
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The enum is written as its underlying int in hex. If enum values are renumbered,
            // data already written may no longer decode.
            s.Write(String.Format("<{0:X}>", (int)this.ReturnCode));
            s.Write("{");
            // Entries are written in Dictionary enumeration order, which is not guaranteed. Two
            // equal maps can therefore serialize to different text.
            foreach (KeyValuePair<UInt64, CheckpointStatusIteratively_SR> entry in this.MirrorsToCheckpointsStatusMap)
            {
                // Each entry is a hex key field followed directly by the nested status group, with
                // no separator: {<key><...>}.
                s.Write(String.Format("<{0:X}>", entry.Key));
                entry.Value.Serialize(s);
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


            // now read MirrorsToCheckpointsStatusMap member
            if (this.MirrorsToCheckpointsStatusMap.Count > 0) throw new System.FormatException("MirrorsToCheckpointsStatusMap is not empty");

            // check Dictionary start token
            s.Read(unit, 0, 1);
            if (unit[0] != '{') throw new System.FormatException("Dictionary serialization does not start with '{'");

            // deserialize key + value
            for(;;)
            {
                bool res;
                UInt64 key = 0;

                // '}' in place of a key ends the map. DeserializeUlong reports it by returning
                // false.
                res = BaseSerializable.DeserializeUlong(s, '}', out key);
                if (res == false)
                {
                    break; // dictionary end token
                }

                CheckpointStatusIteratively_SR val = new CheckpointStatusIteratively_SR();
                // '}' is passed again, although a value is only expected after a key. If '}' turns
                // up here, the entry is incomplete and the method throws.
                res = val.Deserialize(s, '}');
                if (res == true)
                {
                    // A key that appears twice overwrites the earlier value instead of raising an
                    // error.
                    this.MirrorsToCheckpointsStatusMap[key] = val;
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

            QueryCheckpointsIterativelyRsp_SR otherT = (QueryCheckpointsIterativelyRsp_SR)o;
            result = this.ReturnCode.CompareTo(otherT.ReturnCode);
            if (result != 0)
                return result;


            // compare dictionary size
            if (this.MirrorsToCheckpointsStatusMap.Count != otherT.MirrorsToCheckpointsStatusMap.Count)
            {
                // When the counts differ, the count difference alone sets the order, so {1 entry}
                // sorts before {2 entries} whatever the keys are.
                return this.MirrorsToCheckpointsStatusMap.Count - otherT.MirrorsToCheckpointsStatusMap.Count;
            }

            // compare dictionary keys and values
            SortedDictionary<UInt64, CheckpointStatusIteratively_SR> thisSorted = new SortedDictionary<UInt64, CheckpointStatusIteratively_SR>(this.MirrorsToCheckpointsStatusMap);
            SortedDictionary<UInt64, CheckpointStatusIteratively_SR> otherSorted = new SortedDictionary<UInt64, CheckpointStatusIteratively_SR>(otherT.MirrorsToCheckpointsStatusMap);
            IEnumerator<KeyValuePair<UInt64, CheckpointStatusIteratively_SR>> thisItr = thisSorted.GetEnumerator();
            IEnumerator<KeyValuePair<UInt64, CheckpointStatusIteratively_SR>> otherItr = otherSorted.GetEnumerator();
            // Both maps have the same count at this point, so the two enumerators finish together.
            while (thisItr.MoveNext() && otherItr.MoveNext())
            {
                KeyValuePair<UInt64, CheckpointStatusIteratively_SR> thisCurrent = thisItr.Current;
                KeyValuePair<UInt64, CheckpointStatusIteratively_SR> otherCurrent = otherItr.Current;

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
            // Only the entry count goes into the hash, not the keys or values. This stays
            // consistent with Equals, but maps of the same size collide.
            hash += MirrorsToCheckpointsStatusMap.Count.GetHashCode();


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
            sb.Append("MirrorsToCheckpointsStatusMap=");
            sb.Append("{");
            foreach (KeyValuePair<UInt64, CheckpointStatusIteratively_SR> entry in this.MirrorsToCheckpointsStatusMap)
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
            // The code can be any of 0–99, whether or not the enum defines that value, which
            // exercises handling of unknown codes.
            this.ReturnCode = (ReturnCode_SR)rand.Next(0, 100);

            // create random number of dictionary entries
            int dictCount = rand.Next(0, 1000);
            for(int i = 0; i < dictCount; i++)
            {
            // randomize key of dictionary entry
            UInt64 key = 0;
            key = BaseSerializable.NextUInt64(rand);

            // randomize value of dictionary entry
            CheckpointStatusIteratively_SR val = new CheckpointStatusIteratively_SR();
            val.SetRandom(rand);

            // add key & value to dictionary
            this.MirrorsToCheckpointsStatusMap[key] = val;
            }



        }

    }
}
