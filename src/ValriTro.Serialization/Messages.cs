using System;
using System.Collections.Generic;
using System.Text;
//EVERYTHING THAT WRITTEN BELOW WILL BE DELETED ON THE IDL MUTATION
//!!DO NOT USE SPESIFIC FEATURES OF IQ VERSION OF C#!!
//YOU ARE ALLOWED TO WRITE ONLY THE LANGUGE FEATURES THAT ARE LISTED IN THE LANGUAGE SPEC
//FOR EXAMPLES: https://msdn.microsoft.com/en-us/library/6tfz413e.aspx, https://msdn.microsoft.com/en-us/library/6308ey8z.aspx
//IN ADDITION YOU ARE ALLOWED TO WRITE using, usings MUST BE LAYING IN THIS SECTION,NOT BELLOW
//EVERYTHING THAT WRITTEN BELOW WILL BE DELETED ON THE IDL MUTATION
using System.IO;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Memory usage report with four byte counts. The wire form is four hex fields inside one pair
    /// of angle brackets. For example, the values 1, 255, 0 and 16 are written as
    /// &lt;&lt;1&gt;&lt;FF&gt;&lt;0&gt;&lt;10&gt;&gt;.
    /// </summary>
    public class VraMemoryResources_SR : BaseSerializable
    {
        //added for C#
        public UInt64 LocalUsageBytes { get; protected set; }

        public UInt64 LocalCapacityBytes { get; protected set; }

        public UInt64 RemoteUsageBytes { get; protected set; }

        public UInt64 RemoteCapacityBytes { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public VraMemoryResources_SR()
        {
            LocalUsageBytes = 0;
            LocalCapacityBytes = 0;
            RemoteUsageBytes = 0;
            RemoteCapacityBytes = 0;
        }

        /// <summary>
        /// Constructor for VraMemoryResources
        /// </summary>
        public VraMemoryResources_SR(UInt64 localUsageBytes, UInt64 localCapacityBytes, UInt64 remoteUsageBytes, UInt64 remoteCapacityBytes)
        {
            LocalUsageBytes = localUsageBytes;
            LocalCapacityBytes = localCapacityBytes;
            RemoteUsageBytes = remoteUsageBytes;
            RemoteCapacityBytes = remoteCapacityBytes;
        }

        /// <summary>
        /// This function serializes a VraMemoryResources object as a stream of chars, it behaves exactly like the other Serialize functions. See the simple.cs code example for more information.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // The outer brackets frame the whole record. Deserialize checks the opening '<' and
            // the closing '>' in the same places.
            s.Write("<");
            //LocalUsageBytes
            s.Write(string.Format("<{0:X}>", LocalUsageBytes));
            //LocalCapacityBytes
            s.Write(string.Format("<{0:X}>", LocalCapacityBytes));
            //RemoteUsageBytes
            s.Write(string.Format("<{0:X}>", RemoteUsageBytes));
            //RemoteCapacityBytes
            s.Write(string.Format("<{0:X}>", RemoteCapacityBytes));
            s.Write(">");
        }


        /// <summary>
        /// Returns false without reading further when the first character is containerEndChar. Any
        /// other first character must be '&lt;'. The fields are then read in the order Serialize
        /// writes them.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            s.Read(c, 0, 1);
            // The result of Read is not checked here. The comparisons that follow use whatever is
            // in c[0].
            if (c[0] == containerEndChar) return false; //end of container reached
            if (c[0] != '<') throw new System.FormatException(string.Format("class serialization does not start with '<'"));

            //    this.LocalUsageBytes aka localUsageBytes aka LocalUsageBytes
            {
                UInt64 LocalUsageBytes = default(UInt64);
                // end of stream is already checked inside.
                DeserializeUlong(s, '*', out LocalUsageBytes);
				//to be removed by the idl : begin
				this.LocalUsageBytes = LocalUsageBytes;
				//to be removed by the idl : end
            }


            //    this.LocalCapacityBytes aka localCapacityBytes aka LocalCapacityBytes
            {
                UInt64 LocalCapacityBytes = default(UInt64);
                // end of stream is already checked inside.
                DeserializeUlong(s, '*', out LocalCapacityBytes);
				//to be removed by the idl : begin
				this.LocalCapacityBytes = LocalCapacityBytes;
				//to be removed by the idl : end
            }


            //    this.RemoteUsageBytes aka remoteUsageBytes aka RemoteUsageBytes
            {
                UInt64 RemoteUsageBytes = default(UInt64);
                // end of stream is already checked inside.
                DeserializeUlong(s, '*', out RemoteUsageBytes);
				//to be removed by the idl : begin
				this.RemoteUsageBytes = RemoteUsageBytes;
				//to be removed by the idl : end
            }


            //    this.RemoteCapacityBytes aka remoteCapacityBytes aka RemoteCapacityBytes
            {
                UInt64 RemoteCapacityBytes = default(UInt64);
                // end of stream is already checked inside.
                DeserializeUlong(s, '*', out RemoteCapacityBytes);
				//to be removed by the idl : begin
				this.RemoteCapacityBytes = RemoteCapacityBytes;
				//to be removed by the idl : end
            }

            // After the fields, exactly one '>' must follow. If it does not, the input holds more
            // or fewer fields than this type writes.
            s.Read(c, 0, 1);
            if (c[0] != '>') throw new System.FormatException(string.Format("class serialization does not end with '>'"));

            return true;
        }

        /// <summary>
        /// Entry point for a stand-alone record. '*' serves as the container end, so an input
        /// starting with '*' counts as failed and throws.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') != true)
            {
                throw new System.FormatException(string.Format("main class deserialization failed"));
            }
        }

        /// <summary>
        /// This function compare between to VraMemoryResources classes, 0 will be returned if the two VraMemoryResources classes are identical, -1 if left class is smaller accourding to sorting rules and 1 if right class is smaller accourding to sorting rules.
        /// </summary>
        /// <param name="o">the class to compare with</param>
        /// <returns></returns>
        public override int CompareTo(object o)
        {
            int c;
            VraMemoryResources_SR right = (VraMemoryResources_SR)o;

            c = LocalUsageBytes.CompareTo(right.LocalUsageBytes);
            if (c != 0) return c; //not equal

            c = LocalCapacityBytes.CompareTo(right.LocalCapacityBytes);
            if (c != 0) return c; //not equal

            c = RemoteUsageBytes.CompareTo(right.RemoteUsageBytes);
            if (c != 0) return c; //not equal

            c = RemoteCapacityBytes.CompareTo(right.RemoteCapacityBytes);
            if (c != 0) return c; //not equal

            return 0; //all members are equal
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj)
        {
            // The type check comes before CompareTo, so Equals gives false instead of throwing on
            // other types or on null.
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Summing the field hashes gives the same result for records whose fields are
            // permuted. Equal records still always hash alike.
            int ret = 0;

            //LocalUsageBytes
            ret += LocalUsageBytes.GetHashCode();
            //LocalCapacityBytes
            ret += LocalCapacityBytes.GetHashCode();
            //RemoteUsageBytes
            ret += RemoteUsageBytes.GetHashCode();
            //RemoteCapacityBytes
            ret += RemoteCapacityBytes.GetHashCode();

            return ret;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Text for display only. It uses decimal values with names and is not the wire format,
            // so Deserialize cannot read it back.
            sb.Append("<"); //start of class

            //LocalUsageBytes
            sb.Append("LocalUsageBytes=");
            //LocalUsageBytes - to be removed by the IDL
            sb.Append(LocalUsageBytes.ToString());
            sb.Append(" ");
            //LocalCapacityBytes
            sb.Append("LocalCapacityBytes=");
            //LocalCapacityBytes - to be removed by the IDL
            sb.Append(LocalCapacityBytes.ToString());
            sb.Append(" ");
            //RemoteUsageBytes
            sb.Append("RemoteUsageBytes=");
            //RemoteUsageBytes - to be removed by the IDL
            sb.Append(RemoteUsageBytes.ToString());
            sb.Append(" ");
            //RemoteCapacityBytes
            sb.Append("RemoteCapacityBytes=");
            //RemoteCapacityBytes - to be removed by the IDL
            sb.Append(RemoteCapacityBytes.ToString());
            sb.Append(" ");

            sb.Append(">"); //end of class

            return sb.ToString();
        }

        /// <summary>
        /// This function is part of qa testing, The philosophy is that the QA staff doesn't write any code (if they write code, who will verify the correctness of the QA code...us?)
        /// Thus we follow a simple convention that IDL structures supply a function that assigns a random value for each of the members, and the QA staff write one loop that calls SetRandom (in addition to Serialize and deserialize) and doesn't even care what are the actual members...
        /// </summary>
        /// <param name="rand">Random number generator</param>
        public override void SetRandom(Random rand)
        {
            //LocalUsageBytes - to be removed by the idl
            {
                // Each field is drawn over the full UInt64 range. This also exercises the 16-digit
                // hex path in round-trip tests.
                LocalUsageBytes = NextUInt64(rand);
            }
            //LocalCapacityBytes - to be removed by the idl
            {
                LocalCapacityBytes = NextUInt64(rand);
            }
            //RemoteUsageBytes - to be removed by the idl
            {
                RemoteUsageBytes = NextUInt64(rand);
            }
            //RemoteCapacityBytes - to be removed by the idl
            {
                RemoteCapacityBytes = NextUInt64(rand);
            }
        }

    }

    /// <summary>
    /// CPU usage report holding a single int. It is written as &lt;&lt;hex&gt;&gt;, so 42 becomes
    /// &lt;&lt;2A&gt;&gt;.
    /// </summary>
    public class VraCpuResources_SR : BaseSerializable
    {
        //added for C#
        public int CpuUsagePercent { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public VraCpuResources_SR()
        {
            CpuUsagePercent = 0;
        }

        /// <summary>
        /// Constructor for VraCpuResources
        /// </summary>
        public VraCpuResources_SR(int cpuUsagePercent)
        {
            // No range check is made. Values outside 0 to 100 serialize and read back unchanged.
            CpuUsagePercent = cpuUsagePercent;
        }

        /// <summary>
        /// This function serializes a VraCpuResources object as a stream of chars, it behaves exactly like the other Serialize functions. See the simple.cs code example for more information.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            //CpuUsagePercent
            s.Write(string.Format("<{0:X}>", CpuUsagePercent));
            s.Write(">");
        }


        /// <summary>
        /// Same framing rules as the other records: an optional container end, then '&lt;', the
        /// field, and '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            s.Read(c, 0, 1);
            if (c[0] == containerEndChar) return false; //end of container reached
            if (c[0] != '<') throw new System.FormatException(string.Format("class serialization does not start with '<'"));

            //    this.CpuUsagePercent aka cpuUsagePercent aka CpuUsagePercent
            {
                int CpuUsagePercent = default(int);
                // end of stream is already checked inside.
                DeserializeInt(s, '*', out CpuUsagePercent);
				//to be removed by the idl : begin
				this.CpuUsagePercent = CpuUsagePercent;
				//to be removed by the idl : end
            }

            s.Read(c, 0, 1);
            if (c[0] != '>') throw new System.FormatException(string.Format("class serialization does not end with '>'"));

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') != true)
            {
                throw new System.FormatException(string.Format("main class deserialization failed"));
            }
        }

        /// <summary>
        /// This function compare between to VraCpuResources classes, 0 will be returned if the two VraCpuResources classes are identical, -1 if left class is smaller accourding to sorting rules and 1 if right class is smaller accourding to sorting rules.
        /// </summary>
        /// <param name="o">the class to compare with</param>
        /// <returns></returns>
        public override int CompareTo(object o)
        {
            int c;
            // A cast to this type, which throws for other types. Equals filters them out first.
            VraCpuResources_SR right = (VraCpuResources_SR)o;

            c = CpuUsagePercent.CompareTo(right.CpuUsagePercent);
            if (c != 0) return c; //not equal

            return 0; //all members are equal
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int ret = 0;

            //CpuUsagePercent
            ret += CpuUsagePercent.GetHashCode();

            return ret;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<"); //start of class

            //CpuUsagePercent
            sb.Append("CpuUsagePercent=");
            //CpuUsagePercent - to be removed by the IDL
            sb.Append(CpuUsagePercent.ToString());
            sb.Append(" ");

            sb.Append(">"); //end of class

            return sb.ToString();
        }

        /// <summary>
        /// This function is part of qa testing, The philosophy is that the QA staff doesn't write any code (if they write code, who will verify the correctness of the QA code...us?)
        /// Thus we follow a simple convention that IDL structures supply a function that assigns a random value for each of the members, and the QA staff write one loop that calls SetRandom (in addition to Serialize and deserialize) and doesn't even care what are the actual members...
        /// </summary>
        /// <param name="rand">Random number generator</param>
        public override void SetRandom(Random rand)
        {
            //CpuUsagePercent - to be removed by the idl
            {
                // The upper bound is exclusive, so test values run from 0 to int.MaxValue - 1.
                // They are never negative.
                CpuUsagePercent = rand.Next(0, int.MaxValue);
            }
        }

    }

    /// <summary>
    /// Response that nests one memory record and one CPU record. The inner records bring their own
    /// brackets, so the wire form is &lt;&lt;mem...&gt;&lt;cpu...&gt;&gt;.
    /// </summary>
    public class QueryVraResourcesRsp_SR : BaseSerializable
    {
        //added for C#
        public VraMemoryResources_SR VraMemoryResources { get; protected set; }

        public VraCpuResources_SR VraCpuResources { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public QueryVraResourcesRsp_SR()
        {
            // Both parts start out as empty records, so Serialize, CompareTo and GetHashCode have
            // something to call on a default-constructed response.
            VraMemoryResources = new VraMemoryResources_SR();
            //added for IDL BEGIN constructor memebers
            VraCpuResources = new VraCpuResources_SR();
            //added for IDL END constructor memebers
        }

        /// <summary>
        /// Constructor for QueryVraResourcesRsp
        /// </summary>
        public QueryVraResourcesRsp_SR(VraMemoryResources_SR vraMemoryResources, VraCpuResources_SR vraCpuResources)
        {
            // The given objects are stored as references, not copied. Null arguments make
            // Serialize, CompareTo and GetHashCode throw.
            VraMemoryResources = vraMemoryResources;
            VraCpuResources = vraCpuResources;
        }

        /// <summary>
        /// This function serializes a QueryVraResourcesRsp object as a stream of chars, it behaves exactly like the other Serialize functions. See the simple.cs code example for more information.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            //VraMemoryResources
            VraMemoryResources.Serialize(s);
            //VraCpuResources
            VraCpuResources.Serialize(s);
            s.Write(">");
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            s.Read(c, 0, 1);
            if (c[0] == containerEndChar) return false; //end of container reached
            if (c[0] != '<') throw new System.FormatException(string.Format("class serialization does not start with '<'"));

            //    this.VraMemoryResources aka vraMemoryResources aka VraMemoryResources
            {
                // Fresh inner objects are created, and only then do they replace the stored ones.
                VraMemoryResources_SR VraMemoryResources = new VraMemoryResources_SR();

                // The bool result is not checked. A '*' in place of the inner record leaves that
                // part at its defaults.
                VraMemoryResources.Deserialize(s, '*');


				//to be removed by the idl : begin
				this.VraMemoryResources = VraMemoryResources;
				//to be removed by the idl : end
            }


            //    this.VraCpuResources aka vraCpuResources aka VraCpuResources
            {
                VraCpuResources_SR VraCpuResources = new VraCpuResources_SR();

                VraCpuResources.Deserialize(s, '*');


				//to be removed by the idl : begin
				this.VraCpuResources = VraCpuResources;
				//to be removed by the idl : end
            }

            s.Read(c, 0, 1);
            if (c[0] != '>') throw new System.FormatException(string.Format("class serialization does not end with '>'"));

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') != true)
            {
                throw new System.FormatException(string.Format("main class deserialization failed"));
            }
        }

        /// <summary>
        /// This function compare between to QueryVraResourcesRsp classes, 0 will be returned if the two QueryVraResourcesRsp classes are identical, -1 if left class is smaller accourding to sorting rules and 1 if right class is smaller accourding to sorting rules.
        /// </summary>
        /// <param name="o">the class to compare with</param>
        /// <returns></returns>
        public override int CompareTo(object o)
        {
            int c;
            QueryVraResourcesRsp_SR right = (QueryVraResourcesRsp_SR)o;

            // Memory fields decide first. CPU is compared only when all memory fields are equal.
            c = VraMemoryResources.CompareTo(right.VraMemoryResources);
            if (c != 0) return c; //not equal

            c = VraCpuResources.CompareTo(right.VraCpuResources);
            if (c != 0) return c; //not equal

            return 0; //all members are equal
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int ret = 0;

            //VraMemoryResources
            ret += VraMemoryResources.GetHashCode();
            //VraCpuResources
            ret += VraCpuResources.GetHashCode();

            return ret;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<"); //start of class

            //VraMemoryResources
            sb.Append("VraMemoryResources=");
            //VraMemoryResources - to be removed by the IDL
            sb.Append(VraMemoryResources.ToString());
            sb.Append(" ");
            //VraCpuResources
            sb.Append("VraCpuResources=");
            //VraCpuResources - to be removed by the IDL
            sb.Append(VraCpuResources.ToString());
            sb.Append(" ");

            sb.Append(">"); //end of class

            return sb.ToString();
        }

        /// <summary>
        /// This function is part of qa testing, The philosophy is that the QA staff doesn't write any code (if they write code, who will verify the correctness of the QA code...us?)
        /// Thus we follow a simple convention that IDL structures supply a function that assigns a random value for each of the members, and the QA staff write one loop that calls SetRandom (in addition to Serialize and deserialize) and doesn't even care what are the actual members...
        /// </summary>
        /// <param name="rand">Random number generator</param>
        public override void SetRandom(Random rand)
        {
            //SetRandom baseType
            //setRandom VraMemoryResources
            VraMemoryResources.SetRandom(rand);

            //SetRandom baseType
            //setRandom VraCpuResources
            VraCpuResources.SetRandom(rand);
        }

    }

    /// <summary>
    /// Request with two lists of volume identifiers. Each list is written as [ ] around hex
    /// entries. For example, pausing 1 and 10 with nothing to resume gives
    /// &lt;[&lt;1&gt;&lt;A&gt;][]&gt;.
    /// </summary>
    public class PauseVolumesNetworkReq_SR : BaseSerializable
    {
        //added for C#
        public System.Collections.Generic.List<UInt64> VoluemsToPause { get; protected set; }

        public System.Collections.Generic.List<UInt64> VoluemsToResume { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PauseVolumesNetworkReq_SR()
        {
            VoluemsToPause = new System.Collections.Generic.List<UInt64>();
            VoluemsToResume = new System.Collections.Generic.List<UInt64>();
        }

        /// <summary>
        /// Constructor for PauseVolumesNetworkReq
        /// </summary>
        public PauseVolumesNetworkReq_SR(System.Collections.Generic.List<UInt64> voluemsToPause, System.Collections.Generic.List<UInt64> voluemsToResume)
        {
            // The lists are stored by reference. A caller changing them later also changes what
            // this request serializes.
            VoluemsToPause = voluemsToPause;
            VoluemsToResume = voluemsToResume;
        }

        /// <summary>
        /// This function serializes a PauseVolumesNetworkReq object as a stream of chars, it behaves exactly like the other Serialize functions. See the simple.cs code example for more information.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // VoluemsToPause implementation with {<>} separators and separator
            s.Write("[");
            // Entries are written in list order, and duplicates are kept.
            for (int i = 0; i < VoluemsToPause.Count; i++)
            {
                s.Write(string.Format("<{0:X}>", VoluemsToPause[i]));
            }
            s.Write("]");

            // VoluemsToResume implementation with {<>} separators and separator
            s.Write("[");
            for (int i = 0; i < VoluemsToResume.Count; i++)
            {
                s.Write(string.Format("<{0:X}>", VoluemsToResume[i]));
            }
            s.Write("]");

            s.Write(">");
        }


        /// <summary>
        /// Reads each list until its closing ']'. DeserializeUlong returns false on ']', and that
        /// result ends each loop.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            s.Read(c, 0, 1);
            if (c[0] == containerEndChar) return false; //end of container reached
            if (c[0] != '<') throw new System.FormatException(string.Format("class serialization does not start with '<'"));

            //    this.VoluemsToPause aka voluemsToPause aka VoluemsToPause

            if (VoluemsToPause.Count > 0) throw new System.FormatException(string.Format("VoluemsToPause is not empty"));

            // sequence
            s.Read(c, 0, 1);
            // An empty list must still appear as "[]". The opening bracket is required.
            if (c[0] != '[') throw new System.FormatException(string.Format("List serialization does not start with '['"));

            for (; ; )
            {
                UInt64 VoluemsToPauseIter = default(UInt64);
                bool res = DeserializeUlong(s, ']', out VoluemsToPauseIter);
                if (res) VoluemsToPause.Add(VoluemsToPauseIter);
                else break;
            }

            //    this.VoluemsToResume aka voluemsToResume aka VoluemsToResume

            if (VoluemsToResume.Count > 0) throw new System.FormatException(string.Format("VoluemsToResume is not empty"));

            // sequence
            s.Read(c, 0, 1);
            if (c[0] != '[') throw new System.FormatException(string.Format("List serialization does not start with '['"));

            for (; ; )
            {
                UInt64 VoluemsToResumeIter = default(UInt64);
                bool res = DeserializeUlong(s, ']', out VoluemsToResumeIter);
                if (res) VoluemsToResume.Add(VoluemsToResumeIter);
                else break;
            }
            // Both lists are already closed by their ']' at this point, so the next character must
            // be the record's '>'.
            s.Read(c, 0, 1);
            if (c[0] != '>') throw new System.FormatException(string.Format("class serialization does not end with '>'"));

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') != true)
            {
                throw new System.FormatException(string.Format("main class deserialization failed"));
            }
        }

        /// <summary>
        /// This function compare between to PauseVolumesNetworkReq classes, 0 will be returned if the two PauseVolumesNetworkReq classes are identical, -1 if left class is smaller accourding to sorting rules and 1 if right class is smaller accourding to sorting rules.
        /// </summary>
        /// <param name="o">the class to compare with</param>
        /// <returns></returns>
        public override int CompareTo(object o)
        {
            int c;
            // The pause list counts before the resume list. Within a list, a shorter list comes
            // first whatever its contents. Lists of equal length are compared element by element
            // in order, so order and duplicates matter.
            PauseVolumesNetworkReq_SR right = (PauseVolumesNetworkReq_SR)o;


            //VoluemsToPause
            if (VoluemsToPause.Count != right.VoluemsToPause.Count)
                return VoluemsToPause.Count - right.VoluemsToPause.Count;

            for (int i = 0; i < VoluemsToPause.Count; i++)
            {
                c = VoluemsToPause[i].CompareTo(right.VoluemsToPause[i]);
                if (c != 0) return c; //not equal
            }
            //end VoluemsToPause

            //VoluemsToResume
            if (VoluemsToResume.Count != right.VoluemsToResume.Count)
                return VoluemsToResume.Count - right.VoluemsToResume.Count;

            for (int i = 0; i < VoluemsToResume.Count; i++)
            {
                c = VoluemsToResume[i].CompareTo(right.VoluemsToResume[i]);
                if (c != 0) return c; //not equal
            }
            //end VoluemsToResume

            return 0; //all members are equal
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int ret = 0;

            //VoluemsToPause
            foreach (UInt64 v in VoluemsToPause) ret += v.GetHashCode();
            //VoluemsToResume
            foreach (UInt64 v in VoluemsToResume) ret += v.GetHashCode();

            return ret;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<"); //start of class

            //VoluemsToPause
            sb.Append("VoluemsToPause=");
            sb.Append("[");
            for (int i = 0; i < VoluemsToPause.Count; i++)
            {
                // Decimal values, each followed by a space. For example, 1 and 10 display as "[1
                // 10 ]".
                sb.Append(VoluemsToPause[i] + " ");
            }
            sb.Append("]");
            sb.Append(" ");
            //VoluemsToResume
            sb.Append("VoluemsToResume=");
            sb.Append("[");
            for (int i = 0; i < VoluemsToResume.Count; i++)
            {
                sb.Append(VoluemsToResume[i] + " ");
            }
            sb.Append("]");
            sb.Append(" ");

            sb.Append(">"); //end of class

            return sb.ToString();
        }

        /// <summary>
        /// This function is part of qa testing, The philosophy is that the QA staff doesn't write any code (if they write code, who will verify the correctness of the QA code...us?)
        /// Thus we follow a simple convention that IDL structures supply a function that assigns a random value for each of the members, and the QA staff write one loop that calls SetRandom (in addition to Serialize and deserialize) and doesn't even care what are the actual members...
        /// </summary>
        /// <param name="rand">Random number generator</param>
        public override void SetRandom(Random rand)
        {
            //VoluemsToPause - to be removed by the idl
            {
                // how many careers in the sequence?
                int numVoluemsToPause = rand.Next(0, 1000);

                // Adds 0 to 999 entries to whatever the list already holds. Duplicates are
                // possible.
                for (int i = 0; i < numVoluemsToPause; i++)
                {
                    UInt64 VoluemsToPause = default(UInt64);

                    VoluemsToPause = NextUInt64(rand); //UInt64
                    this.VoluemsToPause.Add(VoluemsToPause);
                }
            }

            //VoluemsToResume - to be removed by the idl
            {
                // how many careers in the sequence?
                int numVoluemsToResume = rand.Next(0, 1000);

                for (int i = 0; i < numVoluemsToResume; i++)
                {
                    UInt64 VoluemsToResume = default(UInt64);

                    VoluemsToResume = NextUInt64(rand); //UInt64
                    this.VoluemsToResume.Add(VoluemsToResume);
                }
            }
        }

    }

    /// <summary>
    /// Test-only record holding one int. Its format and rules match VraCpuResources_SR.
    /// </summary>
    public class VraStatusForTests_SR : BaseSerializable
    {
        //added for C#
        public int Dummy { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public VraStatusForTests_SR()
        {
            Dummy = 0;
        }

        /// <summary>
        /// Constructor for VraStatusForTests
        /// </summary>
        public VraStatusForTests_SR(int dummy)
        {
            Dummy = dummy;
        }

        /// <summary>
        /// This function serializes a VraStatusForTests object as a stream of chars, it behaves exactly like the other Serialize functions. See the simple.cs code example for more information.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // Written as <<hex>>. For example, Dummy = 255 gives <<FF>>.
            s.Write("<");
            //Dummy
            s.Write(string.Format("<{0:X}>", Dummy));
            s.Write(">");
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            s.Read(c, 0, 1);
            if (c[0] == containerEndChar) return false; //end of container reached
            if (c[0] != '<') throw new System.FormatException(string.Format("class serialization does not start with '<'"));

            //    this.Dummy aka dummy aka Dummy
            {
                int Dummy = default(int);
                // end of stream is already checked inside.
                DeserializeInt(s, '*', out Dummy);
				//to be removed by the idl : begin
				this.Dummy = Dummy;
				//to be removed by the idl : end
            }

            s.Read(c, 0, 1);
            if (c[0] != '>') throw new System.FormatException(string.Format("class serialization does not end with '>'"));

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') != true)
            {
                throw new System.FormatException(string.Format("main class deserialization failed"));
            }
        }

        /// <summary>
        /// This function compare between to VraStatusForTests classes, 0 will be returned if the two VraStatusForTests classes are identical, -1 if left class is smaller accourding to sorting rules and 1 if right class is smaller accourding to sorting rules.
        /// </summary>
        /// <param name="o">the class to compare with</param>
        /// <returns></returns>
        public override int CompareTo(object o)
        {
            int c;
            VraStatusForTests_SR right = (VraStatusForTests_SR)o;

            c = Dummy.CompareTo(right.Dummy);
            if (c != 0) return c; //not equal

            return 0; //all members are equal
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int ret = 0;

            //Dummy
            ret += Dummy.GetHashCode();

            return ret;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<"); //start of class

            //Dummy
            sb.Append("Dummy=");
            //Dummy - to be removed by the IDL
            sb.Append(Dummy.ToString());
            sb.Append(" ");

            sb.Append(">"); //end of class

            return sb.ToString();
        }

        /// <summary>
        /// This function is part of qa testing, The philosophy is that the QA staff doesn't write any code (if they write code, who will verify the correctness of the QA code...us?)
        /// Thus we follow a simple convention that IDL structures supply a function that assigns a random value for each of the members, and the QA staff write one loop that calls SetRandom (in addition to Serialize and deserialize) and doesn't even care what are the actual members...
        /// </summary>
        /// <param name="rand">Random number generator</param>
        public override void SetRandom(Random rand)
        {
            //Dummy - to be removed by the idl
            {
                // The upper bound is exclusive, giving a range of 0 to int.MaxValue - 1.
                Dummy = rand.Next(0, int.MaxValue);
            }
        }

    }

    /// <summary>
    /// Cloud storage settings: nine scalar fields followed by a string map. Strings are written as
    /// &lt;"text"&gt;, CloudType as a hex int, and the map as { } around alternating key and value
    /// entries.
    /// </summary>
    public class CloudConfig_SR : BaseSerializable
    {
        //added for C#
        public String Key1 { get; protected set; }

        public String Key2 { get; protected set; }

        public String Tenant { get; protected set; }

        public String RegionName { get; protected set; }

        public String Endpoint { get; protected set; }

        public String BucketName { get; protected set; }

        public CloudType_SR CloudType { get; protected set; }

        public String ScaleoutOrchestratorEndpoint { get; protected set; }

        public String ResourceGroup { get; protected set; }

        public System.Collections.Generic.Dictionary<String, String> EndpointsMap { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public CloudConfig_SR()
        {
            // Every string starts out empty rather than null, because Serialize, CompareTo and
            // GetHashCode call methods on each of them.
            Key1 = "";
            Key2 = "";
            Tenant = "";
            RegionName = "";
            Endpoint = "";
            BucketName = "";
            CloudType = default(CloudType_SR);
            ScaleoutOrchestratorEndpoint = "";
            ResourceGroup = "";
            EndpointsMap = new System.Collections.Generic.Dictionary<String, String>();
        }

        /// <summary>
        /// Constructor for CloudConfig
        /// </summary>
        public CloudConfig_SR(String key1, String key2, String tenant, String regionName, String endpoint, String bucketName, CloudType_SR cloudType, String scaleoutOrchestratorEndpoint, String resourceGroup, System.Collections.Generic.Dictionary<String, String> endpointsMap)
        {
            // The arguments are stored unchanged. A null string or map makes Serialize, CompareTo
            // and GetHashCode throw.
            Key1 = key1;
            Key2 = key2;
            Tenant = tenant;
            RegionName = regionName;
            Endpoint = endpoint;
            BucketName = bucketName;
            CloudType = cloudType;
            ScaleoutOrchestratorEndpoint = scaleoutOrchestratorEndpoint;
            ResourceGroup = resourceGroup;
            EndpointsMap = endpointsMap;
        }

        /// <summary>
        /// This function serializes a CloudConfig object as a stream of chars, it behaves exactly like the other Serialize functions. See the simple.cs code example for more information.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            //Key1
            if (Key1.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=Key1 val=" + Key1);
            s.Write("<\"" + Key1 + "\">");
            //Key2
            if (Key2.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=Key2 val=" + Key2);
            s.Write("<\"" + Key2 + "\">");
            //Tenant
            if (Tenant.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=Tenant val=" + Tenant);
            s.Write("<\"" + Tenant + "\">");
            //RegionName
            if (RegionName.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=RegionName val=" + RegionName);
            s.Write("<\"" + RegionName + "\">");
            //Endpoint
            if (Endpoint.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=Endpoint val=" + Endpoint);
            s.Write("<\"" + Endpoint + "\">");
            //BucketName
            if (BucketName.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=BucketName val=" + BucketName);
            s.Write("<\"" + BucketName + "\">");
            //CloudType
            s.Write(string.Format("<{0:X}>", (int)CloudType));
            //ScaleoutOrchestratorEndpoint
            if (ScaleoutOrchestratorEndpoint.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=ScaleoutOrchestratorEndpoint val=" + ScaleoutOrchestratorEndpoint);
            s.Write("<\"" + ScaleoutOrchestratorEndpoint + "\">");
            //ResourceGroup
            if (ResourceGroup.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=ResourceGroup val=" + ResourceGroup);
            s.Write("<\"" + ResourceGroup + "\">");
            // EndpointsMap implementation with {} separators
            s.Write("{");
            // Pairs are written in the dictionary's own enumeration order. CompareTo sorts them
            // before comparing, so that order does not affect equality.
            foreach (KeyValuePair<String, String> pair in EndpointsMap)
            {
                // works for primitive types, strings, and serializable classes
                if (pair.Key.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Key val=" + pair.Key);
                s.Write("<\"" + pair.Key + "\">");
                if (pair.Value.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Value val=" + pair.Value);
                s.Write("<\"" + pair.Value + "\">");
            }
            s.Write("}");
            s.Write(">");
        }


        /// <summary>
        /// Fields are read in the exact order Serialize writes them. A missing field, shown by '*'
        /// in its place, becomes an empty string or 0.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            s.Read(c, 0, 1);
            if (c[0] == containerEndChar) return false; //end of container reached
            if (c[0] != '<') throw new System.FormatException(string.Format("class serialization does not start with '<'"));

            //    this.Key1 aka key1 aka Key1
            {
                String Key1 = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out Key1);

				//to be removed by the idl : begin
				this.Key1 = Key1;
				//to be removed by the idl : end
            }


            //    this.Key2 aka key2 aka Key2
            {
                String Key2 = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out Key2);

				//to be removed by the idl : begin
				this.Key2 = Key2;
				//to be removed by the idl : end
            }


            //    this.Tenant aka tenant aka Tenant
            {
                String Tenant = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out Tenant);

				//to be removed by the idl : begin
				this.Tenant = Tenant;
				//to be removed by the idl : end
            }


            //    this.RegionName aka regionName aka RegionName
            {
                String RegionName = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out RegionName);

				//to be removed by the idl : begin
				this.RegionName = RegionName;
				//to be removed by the idl : end
            }


            //    this.Endpoint aka endpoint aka Endpoint
            {
                String Endpoint = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out Endpoint);

				//to be removed by the idl : begin
				this.Endpoint = Endpoint;
				//to be removed by the idl : end
            }


            //    this.BucketName aka bucketName aka BucketName
            {
                String BucketName = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out BucketName);

				//to be removed by the idl : begin
				this.BucketName = BucketName;
				//to be removed by the idl : end
            }


            //    this.CloudType aka cloudType aka CloudType
            {
                CloudType_SR CloudType = default(CloudType_SR);

                // The value is cast without checking that it names a defined CloudType_SR member.
                DeserializeEnum(s, '*', out CloudType);

                //to be removed by the idl : begin
                this.CloudType = CloudType;
                //to be removed by the idl : end
            }


            //    this.ScaleoutOrchestratorEndpoint aka scaleoutOrchestratorEndpoint aka ScaleoutOrchestratorEndpoint
            {
                String ScaleoutOrchestratorEndpoint = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out ScaleoutOrchestratorEndpoint);

				//to be removed by the idl : begin
				this.ScaleoutOrchestratorEndpoint = ScaleoutOrchestratorEndpoint;
				//to be removed by the idl : end
            }


            //    this.ResourceGroup aka resourceGroup aka ResourceGroup
            {
                String ResourceGroup = string.Empty;

                // end of stream is already checked inside.
                DeserializeString(s, '*', out ResourceGroup);

				//to be removed by the idl : begin
				this.ResourceGroup = ResourceGroup;
				//to be removed by the idl : end
            }

            //    this.EndpointsMap aka endpointsMap aka EndpointsMap
            {
                // Entries are added into the existing map, so the map must be empty when reading
                // starts. Calling Deserialize a second time on the same object throws.
                if (EndpointsMap.Count > 0) throw new System.FormatException(string.Format("EndpointsMap is not empty"));
                // map
                s.Read(c, 0, 1);
                if (c[0] != '{') throw new System.FormatException("Dictionary serialization does not start with '}'");

                for (; ; )
                {

                    //rootedType : string
                    String foundRootedType0 = string.Empty;
                    // A '}' where a key would start ends the map. A '}' after a key, in place of
                    // its value, is rejected.
                    bool res0 = DeserializeString(s, '}', out foundRootedType0);
                    if (res0)
                    {
                        //rootedType : string
                        String foundRootedType1 = string.Empty;
                        bool res1 = DeserializeString(s, '}', out foundRootedType1);
                        if (res1)
                        {
                            // The indexer overwrites, so a key that appears twice keeps the last
                            // value read.
                            EndpointsMap[foundRootedType0] = foundRootedType1;
                        }
                        else
                        {
                            throw new System.Exception("Unexpected dictionary value format");
                        }

                    }
                    else break;
                }
            }

            s.Read(c, 0, 1);
            if (c[0] != '>') throw new System.FormatException(string.Format("class serialization does not end with '>'"));

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') != true)
            {
                throw new System.FormatException(string.Format("main class deserialization failed"));
            }
        }

        /// <summary>
        /// This function compare between to CloudConfig classes, 0 will be returned if the two CloudConfig classes are identical, -1 if left class is smaller accourding to sorting rules and 1 if right class is smaller accourding to sorting rules.
        /// </summary>
        /// <param name="o">the class to compare with</param>
        /// <returns></returns>
        public override int CompareTo(object o)
        {
            int c;
            // Strings are compared with String.CompareTo, which is culture-sensitive. A smaller
            // map orders first. Maps of equal size are compared in sorted key order, key first and
            // then value.
            CloudConfig_SR right = (CloudConfig_SR)o;

            c = Key1.CompareTo(right.Key1);
            if (c != 0) return c; //not equal

            c = Key2.CompareTo(right.Key2);
            if (c != 0) return c; //not equal

            c = Tenant.CompareTo(right.Tenant);
            if (c != 0) return c; //not equal

            c = RegionName.CompareTo(right.RegionName);
            if (c != 0) return c; //not equal

            c = Endpoint.CompareTo(right.Endpoint);
            if (c != 0) return c; //not equal

            c = BucketName.CompareTo(right.BucketName);
            if (c != 0) return c; //not equal

            c = CloudType.CompareTo(right.CloudType);
            if (c != 0) return c; //not equal

            c = ScaleoutOrchestratorEndpoint.CompareTo(right.ScaleoutOrchestratorEndpoint);
            if (c != 0) return c; //not equal

            c = ResourceGroup.CompareTo(right.ResourceGroup);
            if (c != 0) return c; //not equal

            //EndpointsMap
            if (EndpointsMap.Count != right.EndpointsMap.Count)
                return EndpointsMap.Count - right.EndpointsMap.Count;
            // Copying into SortedDictionary makes the comparison independent of insertion order.
            // For example, {b=>1, a=>2} and {a=>2, b=>1} compare as equal.
            System.Collections.Generic.SortedDictionary<String, String> sortedThis = new System.Collections.Generic.SortedDictionary<String, String>(EndpointsMap);
            System.Collections.Generic.SortedDictionary<String, String> sortedRight = new System.Collections.Generic.SortedDictionary<String, String>(right.EndpointsMap);
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<String, String>> ie1 = sortedThis.GetEnumerator();
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<String, String>> ie2 = sortedRight.GetEnumerator();
            // Both maps have the same count here, so the two enumerators advance in step.
            while (ie1.MoveNext() && ie2.MoveNext())
            {
                System.Collections.Generic.KeyValuePair<String, String> thisKV = ie1.Current;
                System.Collections.Generic.KeyValuePair<String, String> rightKV = ie2.Current;
                c = thisKV.Key.CompareTo(rightKV.Key);
                if (c != 0) return c; //not equal
                c = thisKV.Value.CompareTo(rightKV.Value);
                if (c != 0) return c; //not equal
            }
            //end EndpointsMap

            return 0; //all members are equal
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int ret = 0;

            //Key1
            ret += Key1.GetHashCode();
            //Key2
            ret += Key2.GetHashCode();
            //Tenant
            ret += Tenant.GetHashCode();
            //RegionName
            ret += RegionName.GetHashCode();
            //Endpoint
            ret += Endpoint.GetHashCode();
            //BucketName
            ret += BucketName.GetHashCode();
            //CloudType
            ret += CloudType.GetHashCode();
            //ScaleoutOrchestratorEndpoint
            ret += ScaleoutOrchestratorEndpoint.GetHashCode();
            //ResourceGroup
            ret += ResourceGroup.GetHashCode();
            //EndpointsMap
            foreach (KeyValuePair<String, String> pair in EndpointsMap) ret += pair.Key.GetHashCode() + pair.Value.GetHashCode();

            return ret;
        }

        /// <summary>
        /// For C#
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<"); //start of class

            //Key1
            sb.Append("Key1=");
            //Key1 - to be removed by the IDL
            sb.Append(Key1.ToString());
            sb.Append(" ");
            //Key2
            sb.Append("Key2=");
            // Key2 is replaced by a fixed mask, so its value never appears in this text. All other
            // strings are printed as they are.
            sb.Append("****");
            sb.Append(" ");
            //Tenant
            sb.Append("Tenant=");
            //Tenant - to be removed by the IDL
            sb.Append(Tenant.ToString());
            sb.Append(" ");
            //RegionName
            sb.Append("RegionName=");
            //RegionName - to be removed by the IDL
            sb.Append(RegionName.ToString());
            sb.Append(" ");
            //Endpoint
            sb.Append("Endpoint=");
            //Endpoint - to be removed by the IDL
            sb.Append(Endpoint.ToString());
            sb.Append(" ");
            //BucketName
            sb.Append("BucketName=");
            //BucketName - to be removed by the IDL
            sb.Append(BucketName.ToString());
            sb.Append(" ");
            //CloudType
            sb.Append("CloudType=");
            //CloudType - to be removed by the IDL
            sb.Append(CloudType.ToString());
            sb.Append(" ");
            //ScaleoutOrchestratorEndpoint
            sb.Append("ScaleoutOrchestratorEndpoint=");
            //ScaleoutOrchestratorEndpoint - to be removed by the IDL
            sb.Append(ScaleoutOrchestratorEndpoint.ToString());
            sb.Append(" ");
            //ResourceGroup
            sb.Append("ResourceGroup=");
            //ResourceGroup - to be removed by the IDL
            sb.Append(ResourceGroup.ToString());
            sb.Append(" ");
            //EndpointsMap
            sb.Append("EndpointsMap=");
            sb.Append("{");
            foreach (KeyValuePair<String, String> pair in EndpointsMap)
            {
                // Each pair is shown as key=>value, followed by a space.
                sb.Append(pair.Key + "=>");
                sb.Append(pair.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");

            sb.Append(">"); //end of class

            return sb.ToString();
        }

        /// <summary>
        /// This function is part of qa testing, The philosophy is that the QA staff doesn't write any code (if they write code, who will verify the correctness of the QA code...us?)
        /// Thus we follow a simple convention that IDL structures supply a function that assigns a random value for each of the members, and the QA staff write one loop that calls SetRandom (in addition to Serialize and deserialize) and doesn't even care what are the actual members...
        /// </summary>
        /// <param name="rand">Random number generator</param>
        public override void SetRandom(Random rand)
        {
            //Key1 - to be removed by the idl
            {
                Key1 = RandomString(rand);
            }
            //Key2 - to be removed by the idl
            {
                Key2 = RandomString(rand);
            }
            //Tenant - to be removed by the idl
            {
                Tenant = RandomString(rand);
            }
            //RegionName - to be removed by the idl
            {
                RegionName = RandomString(rand);
            }
            //Endpoint - to be removed by the idl
            {
                Endpoint = RandomString(rand);
            }
            //BucketName - to be removed by the idl
            {
                BucketName = RandomString(rand);
            }
            //CloudType - to be removed by the idl
            {
                // Values run from 0 to 99 whether or not CloudType_SR defines them. The round trip
                // still works, because the enum is carried as a raw int.
                CloudType = (CloudType_SR)rand.Next(0, 100);
            }
            //ScaleoutOrchestratorEndpoint - to be removed by the idl
            {
                ScaleoutOrchestratorEndpoint = RandomString(rand);
            }
            //ResourceGroup - to be removed by the idl
            {
                ResourceGroup = RandomString(rand);
            }
            // Draws up to 999 keys. Repeated keys overwrite each other, so the map can end up
            // smaller than mapSize, and it adds to any entries already present.
            int mapSize = rand.Next(0, 1000);
            for (int iter2 = 0; iter2 < mapSize; iter2++)
            {
                String key2 = string.Empty;
                key2 = RandomString(rand);
                String val2 = string.Empty;
                val2 = RandomString(rand);

                EndpointsMap[key2] = val2;
            }
        }

    }
}
