/*
 * Defines eight record types that write their members to a StreamWriter as bracketed text and
 * parse that same text back from a StreamReader. Each record is wrapped in its own '<' and '>'.
 * Inside, scalars appear as '<' + hex digits + '>', booleans as <1> or <0>, lists between '[' and
 * ']', and dictionaries between '{' and '}' as alternating key and value. Nested records parse
 * themselves through the two-argument Deserialize, which returns false when its first character is
 * the enclosing container's end mark; that false result is what stops the list and dictionary
 * loops. CompareTo orders the members in declaration order and drives Equals, GetHashCode adds
 * member hashes so that equal objects agree, and SetRandom fills an instance with random members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace ValriTro.Serialization
{
    /// <summary>
    /// Carries a journal role, a 64-bit id, a flag and an ordered list of log segments. The list
    /// order survives Serialize and Deserialize, and it matters to CompareTo.
    /// </summary>
    public class CreateGrainPool_SR : BaseSerializable
    {
        /// <summary>
        /// Written as the enum's underlying value cast to int and printed in hex, so a role whose
        /// value is 10 appears in the stream as &lt;A&gt;.
        /// </summary>
        public JournalRole_SR              JournalRole    { get; protected set; }
        public UInt64                      Id             { get; protected set; }
        public Boolean                     IsNew          { get; protected set; }
        /// <summary>
        /// The setters are protected, so outside the class hierarchy the members change only
        /// through the constructors, Deserialize and SetRandom. The list object itself can still be
        /// changed by any code that holds it.
        /// </summary>
        public List<LogSegment_SR>         LogSegments    { get; protected set; }


        /// <summary>
        /// Gives the empty state that Deserialize needs: the list is non-null and empty, and the
        /// parser checks that emptiness before it fills the list.
        /// </summary>
        public CreateGrainPool_SR()
        {
            this.JournalRole    = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
            this.Id             = 0;
            this.IsNew          = false;
            this.LogSegments    = new List<LogSegment_SR>();
        }

        public CreateGrainPool_SR(JournalRole_SR           journalRole,
                                  UInt64                   id,
                                  Boolean                  isNew,
                                  List<LogSegment_SR>      logSegments)
        {
            this.JournalRole    = journalRole;
            this.Id             = id;
            this.IsNew          = isNew;
            // Keeps the caller's list object instead of copying it, so later changes to that list
            // show through this instance. A null list is stored as is, and Serialize, CompareTo,
            // GetHashCode and ToString then throw when they walk it.
            this.LogSegments    = logSegments;
        }

        /// <summary>
        /// Writes the fields in declaration order with nothing between them but brackets. For role
        /// 3, Id 26, IsNew true and no segments, the output is
        /// &lt;&lt;3&gt;&lt;1A&gt;&lt;1&gt;[]&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write("<" + ((int)(JournalRole)).ToString("X") + ">");
            s.Write("<" + Id.ToString("X") + ">");
            s.Write("<" + (IsNew ? "1" : "0") + ">");
            s.Write('[');
            // Each segment writes its own bracketed form, so the list body is the segments' texts
            // back to back. On reading, only the closing ']' marks where the body ends.
            for (int i = 0; i < LogSegments.Count; i++)
            {
                LogSegments[i].Serialize(s);
            }
            s.Write(']');
            s.Write('>');
        }

        /// <summary>
        /// Parses one instance and returns true. It returns false without touching any member when
        /// the first character read equals containerEndChar; list parents pass ']' here so that the
        /// slot after the last element ends their loop. Members must be read in the same order that
        /// Serialize writes them.
        /// </summary>
        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            // The end mark is consumed by this read, so a parent that receives false must not read
            // that character again.
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                // Nothing has been assigned yet when this throws, so the instance keeps its
                // earlier values.
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

                    JournalRole_SR JournalRole_;
            DeserializeEnum<JournalRole_SR>(s, '*', out JournalRole_);
            this.JournalRole = JournalRole_;

                    UInt64 Id_;
            DeserializeUlong(s, '*', out Id_);
            this.Id = Id_;

                    Boolean IsNew_;
            DeserializeBool(s, '*', out IsNew_);
            this.IsNew = IsNew_;

            // Refuses to parse into an instance that already holds segments, so parsing never
            // appends to earlier data. When this throws, JournalRole, Id and IsNew have already
            // been overwritten.
            if (LogSegments.Count > 0)
            {
                throw new FormatException("LogSegments is not empty");
            }

            // Reads the '[' that Serialize writes right after the IsNew field.
            s.Read(c, 0, 1);
            if (c[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }

            // Each pass tries a fresh segment with ']' as the end mark. A false result means ']'
            // was read and consumed, so the list is finished and the next character should be this
            // record's closing '>'. For the text "[]", the first pass already returns false and
            // the list stays empty.
            while(true)
            {
                LogSegment_SR element = new LogSegment_SR();
                Boolean found = element.Deserialize(s, ']');
                if (found == true)
                {
                    LogSegments.Add(element);
                }
                else
                {
                    break;
                }
            }


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            // Expects the record's own closing '>', which must directly follow the ']' taken by
            // the last segment read.
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        /// <summary>
        /// Entry point for a top-level record. A leading '*' makes the inner parse return false,
        /// and that is turned into a FormatException, so a bare end mark is never accepted as an
        /// empty record.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by JournalRole, then Id, then IsNew (false before true), then list length, then
        /// the segments pairwise; the first difference decides. Passing an object of another type
        /// throws InvalidCastException at the cast, and passing null throws once its members are
        /// read.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            CreateGrainPool_SR rhs = (CreateGrainPool_SR)o;
            ret = JournalRole.CompareTo(rhs.JournalRole);
            if (ret != 0) return ret;
            ret = Id.CompareTo(rhs.Id);
            if (ret != 0) return ret;
            ret = IsNew.CompareTo(rhs.IsNew);
            if (ret != 0) return ret;
            // A shorter list sorts first without its elements being examined: 3 segments against 5
            // returns 3 - 5 = -2.
            if (LogSegments.Count != rhs.LogSegments.Count)
            {
                return LogSegments.Count - rhs.LogSegments.Count;
            }

            // The counts are equal at this point, so indexing rhs with i stays in range.
            for (int i = 0; i < LogSegments.Count; i++)
            {
                ret = LogSegments[i].CompareTo(rhs.LogSegments[i]);
                if (ret != 0) return ret;
            }

            return 0;
        }

        /// <summary>
        /// Checks the exact runtime type first so that the cast inside CompareTo cannot throw.
        /// Equality then means every member, including each list element in order, compares equal.
        /// </summary>
        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds the member hashes as Int32, letting the sum wrap on overflow unless the build
        /// enables checked arithmetic.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            hash += JournalRole.GetHashCode();
            hash += Id.GetHashCode();
            hash += IsNew.GetHashCode();
            // This adds the hashes of the list's elements, so the value follows content equality.
            foreach (LogSegment_SR e in LogSegments) hash += e.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Builds a readable form in decimal, not hex, so Id 26 shows here as Id=26 but in the
        /// stream as &lt;1A&gt;. The role prints through Enum.ToString, which gives its name when
        /// the value is defined and otherwise the number.
        /// </summary>
        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("JournalRole=");
            ret.Append(JournalRole.ToString());
            ret.Append(" ");

            ret.Append("Id=");
            ret.Append(Id.ToString());
            ret.Append(" ");

            ret.Append("IsNew=");
            ret.Append(IsNew.ToString());
            ret.Append(" ");

            ret.Append("LogSegments=");
            ret.Append("[");
            for (int i = 0; i < LogSegments.Count; i++)
            {
                // Each segment contributes its own ToString text followed by a space, so a
                // one-element list prints as [x ].
                ret.Append(LogSegments[i] + " ");
            }
            ret.Append("]");
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        public override void SetRandom(Random rand)
        {

            // Next(0, 100) yields 0 to 99, and that number is cast straight to the enum.
            JournalRole = (JournalRole_SR)rand.Next(0, 100);

            Id = NextUInt64(rand);

            // Next(0, 2) returns 0 or 1, so each boolean value comes up about half the time.
            IsNew = rand.Next(0, 2) == 0 ? false : true;

            // The count ranges from 0 to 999. Segments are appended, so calling SetRandom on an
            // instance that already has segments grows the list instead of replacing it.
            Int32 LogSegmentsCount = rand.Next(0, 1000);
            for (Int32 i = 0; i < LogSegmentsCount; i++)
            {
                LogSegment_SR elem = new LogSegment_SR();
                elem.SetRandom(rand);
                LogSegments.Add(elem);
            }
            }
        }

    /// <summary>
    /// A single-member record holding one id. Its serialized form is that id in hex inside two
    /// brackets, so 255 becomes &lt;&lt;FF&gt;&gt;.
    /// </summary>
    public class ActivateGrainPool_SR : BaseSerializable
    {
        public UInt64                      GrainPoolId    { get; protected set; }


        public ActivateGrainPool_SR()
        {
            this.GrainPoolId    = 0;
        }

        public ActivateGrainPool_SR(UInt64                   grainPoolId)
        {
            this.GrainPoolId    = grainPoolId;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write("<" + GrainPoolId.ToString("X") + ">");
            s.Write('>');
        }

        /// <summary>
        /// Reusing an instance is harmless here because the only member is a scalar that gets
        /// overwritten. Records that own lists instead throw when they are reused.
        /// </summary>
        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

                    UInt64 GrainPoolId_;
            DeserializeUlong(s, '*', out GrainPoolId_);
            this.GrainPoolId = GrainPoolId_;


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Only the id decides the order. The ulong comparison is unsigned, so 0xFFFFFFFFFFFFFFFF
        /// sorts after 1.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            ActivateGrainPool_SR rhs = (ActivateGrainPool_SR)o;
            ret = GrainPoolId.CompareTo(rhs.GrainPoolId);
            if (ret != 0) return ret;
            return 0;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// The hash is just the id's hash, which matches CompareTo looking only at the id.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            hash += GrainPoolId.GetHashCode();
            return hash;
        }

        /// <summary>
        /// For id 255 this prints &lt;GrainPoolId=255 &gt;, including the space before the closing
        /// bracket.
        /// </summary>
        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("GrainPoolId=");
            ret.Append(GrainPoolId.ToString());
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        public override void SetRandom(Random rand)
        {

            // Replaces the id outright; unlike the list members elsewhere, there is nothing here
            // to accumulate across calls.
            GrainPoolId = NextUInt64(rand);
            }
        }

    /// <summary>
    /// Has the same layout as the activate record. For the same number both write identical text,
    /// so the stream alone does not show which type wrote it.
    /// </summary>
    public class DestroyGrainPool_SR : BaseSerializable
    {
        public UInt64                      Id    { get; protected set; }


        public DestroyGrainPool_SR()
        {
            this.Id    = 0;
        }

        public DestroyGrainPool_SR(UInt64                   id)
        {
            this.Id    = id;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write("<" + Id.ToString("X") + ">");
            s.Write('>');
        }

        /// <summary>
        /// Expects exactly '&lt;', one ulong field and '&gt;', in that order. A leading end mark
        /// returns false and leaves Id unchanged.
        /// </summary>
        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

                    UInt64 Id_;
            DeserializeUlong(s, '*', out Id_);
            this.Id = Id_;


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Returns the id comparison; the final return 0 is reached only when the two ids are
        /// equal.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            DestroyGrainPool_SR rhs = (DestroyGrainPool_SR)o;
            ret = Id.CompareTo(rhs.Id);
            if (ret != 0) return ret;
            return 0;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Equal ids give equal hashes, which is all that Equals requires of this record.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            hash += Id.GetHashCode();
            return hash;
        }

        /// <summary>
        /// For id 26 this prints &lt;Id=26 &gt;, in decimal, while Serialize would write
        /// &lt;&lt;1A&gt;&gt;.
        /// </summary>
        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("Id=");
            ret.Append(Id.ToString());
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        public override void SetRandom(Random rand)
        {

            Id = NextUInt64(rand);
            }
        }

    /// <summary>
    /// Pairs an id with an ordered segment list, written as &lt;&lt;hex id&gt;[segments]&gt;. With
    /// no segments the text ends in []&gt;.
    /// </summary>
    public class AddGrainsToGrainPool_SR : BaseSerializable
    {
        public UInt64                      Id            { get; protected set; }
        public List<LogSegment_SR>         LogSegments    { get; protected set; }


        public AddGrainsToGrainPool_SR()
        {
            this.Id             = 0;
            this.LogSegments    = new List<LogSegment_SR>();
        }

        public AddGrainsToGrainPool_SR(UInt64                   id,
                                       List<LogSegment_SR>      logSegments)
        {
            this.Id             = id;
            // Stores the caller's list reference, so the caller and this instance share one list
            // from here on.
            this.LogSegments    = logSegments;
        }

        /// <summary>
        /// For Id 1 and two segments, the output is &lt;&lt;1&gt;[ followed by the two segment
        /// texts, then ]&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write("<" + Id.ToString("X") + ">");
            s.Write('[');
            for (int i = 0; i < LogSegments.Count; i++)
            {
                LogSegments[i].Serialize(s);
            }
            s.Write(']');
            s.Write('>');
        }

        /// <summary>
        /// The empty-list check below means this works only on a fresh or default-constructed
        /// instance.
        /// </summary>
        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

                    UInt64 Id_;
            DeserializeUlong(s, '*', out Id_);
            this.Id = Id_;

            // When this throws, Id has already been replaced by the parsed value.
            if (LogSegments.Count > 0)
            {
                throw new FormatException("LogSegments is not empty");
            }

            s.Read(c, 0, 1);
            if (c[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }

            // There is no count prefix to rely on, so the loop stops only when a segment read
            // returns false on ']'. An exception from a segment read leaves the segments added so
            // far in the list.
            while(true)
            {
                LogSegment_SR element = new LogSegment_SR();
                Boolean found = element.Deserialize(s, ']');
                if (found == true)
                {
                    LogSegments.Add(element);
                }
                else
                {
                    break;
                }
            }


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Id decides first. When ids are equal, the list length decides next, so with equal ids
        /// two segments sort before three whatever their contents.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            AddGrainsToGrainPool_SR rhs = (AddGrainsToGrainPool_SR)o;
            ret = Id.CompareTo(rhs.Id);
            if (ret != 0) return ret;
            if (LogSegments.Count != rhs.LogSegments.Count)
            {
                return LogSegments.Count - rhs.LogSegments.Count;
            }

            for (int i = 0; i < LogSegments.Count; i++)
            {
                ret = LogSegments[i].CompareTo(rhs.LogSegments[i]);
                if (ret != 0) return ret;
            }

            return 0;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            hash += Id.GetHashCode();
            // The list's elements are hashed, not the list reference.
            foreach (LogSegment_SR e in LogSegments) hash += e.GetHashCode();
            return hash;
        }

        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("Id=");
            ret.Append(Id.ToString());
            ret.Append(" ");

            ret.Append("LogSegments=");
            ret.Append("[");
            for (int i = 0; i < LogSegments.Count; i++)
            {
                ret.Append(LogSegments[i] + " ");
            }
            ret.Append("]");
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        /// <summary>
        /// Replaces the id but appends between 0 and 999 new segments to whatever list is already
        /// present.
        /// </summary>
        public override void SetRandom(Random rand)
        {

            Id = NextUInt64(rand);

            Int32 LogSegmentsCount = rand.Next(0, 1000);
            for (Int32 i = 0; i < LogSegmentsCount; i++)
            {
                LogSegment_SR elem = new LogSegment_SR();
                elem.SetRandom(rand);
                LogSegments.Add(elem);
            }
            }
        }

    /// <summary>
    /// Has the same fields and text layout as the add record, so text written by one parses as the
    /// other; only the type the caller picks tells them apart.
    /// </summary>
    public class RemoveGrainsFromGrainPool_SR : BaseSerializable
    {
        public UInt64                      Id            { get; protected set; }
        public List<LogSegment_SR>         LogSegments    { get; protected set; }


        public RemoveGrainsFromGrainPool_SR()
        {
            this.Id             = 0;
            this.LogSegments    = new List<LogSegment_SR>();
        }

        public RemoveGrainsFromGrainPool_SR(UInt64                   id,
                                            List<LogSegment_SR>      logSegments)
        {
            this.Id             = id;
            // Shares the caller's list object instead of copying it.
            this.LogSegments    = logSegments;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write("<" + Id.ToString("X") + ">");
            s.Write('[');
            for (int i = 0; i < LogSegments.Count; i++)
            {
                LogSegments[i].Serialize(s);
            }
            s.Write(']');
            s.Write('>');
        }

        /// <summary>
        /// Follows the same sequence as the add record: '&lt;', the id, an empty-list check, '[',
        /// segments until ']', then '&gt;'.
        /// </summary>
        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

                    UInt64 Id_;
            DeserializeUlong(s, '*', out Id_);
            this.Id = Id_;

            // Parsing into a reused instance that holds segments stops here, after Id has already
            // been changed.
            if (LogSegments.Count > 0)
            {
                throw new FormatException("LogSegments is not empty");
            }

            s.Read(c, 0, 1);
            if (c[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }

            // Each new element is added only after it parsed successfully, so the false read on
            // ']' never adds a blank segment.
            while(true)
            {
                LogSegment_SR element = new LogSegment_SR();
                Boolean found = element.Deserialize(s, ']');
                if (found == true)
                {
                    LogSegments.Add(element);
                }
                else
                {
                    break;
                }
            }


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by Id, then list length, then segments at the same index; the first non-zero
        /// result is returned.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            RemoveGrainsFromGrainPool_SR rhs = (RemoveGrainsFromGrainPool_SR)o;
            ret = Id.CompareTo(rhs.Id);
            if (ret != 0) return ret;
            if (LogSegments.Count != rhs.LogSegments.Count)
            {
                return LogSegments.Count - rhs.LogSegments.Count;
            }

            for (int i = 0; i < LogSegments.Count; i++)
            {
                ret = LogSegments[i].CompareTo(rhs.LogSegments[i]);
                if (ret != 0) return ret;
            }

            return 0;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            hash += Id.GetHashCode();
            // The list's elements are hashed, not the list reference.
            foreach (LogSegment_SR e in LogSegments) hash += e.GetHashCode();
            return hash;
        }

        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("Id=");
            ret.Append(Id.ToString());
            ret.Append(" ");

            ret.Append("LogSegments=");
            ret.Append("[");
            for (int i = 0; i < LogSegments.Count; i++)
            {
                ret.Append(LogSegments[i] + " ");
            }
            ret.Append("]");
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        /// <summary>
        /// A random instance holds from 0 to 999 segments, added on top of any already present.
        /// </summary>
        public override void SetRandom(Random rand)
        {

            Id = NextUInt64(rand);

            Int32 LogSegmentsCount = rand.Next(0, 1000);
            for (Int32 i = 0; i < LogSegmentsCount; i++)
            {
                LogSegment_SR elem = new LogSegment_SR();
                elem.SetRandom(rand);
                LogSegments.Add(elem);
            }
            }
        }

    /// <summary>
    /// Holds two unsigned values written back to back. Volume 2 with 4096 free becomes
    /// &lt;&lt;2&gt;&lt;1000&gt;&gt;, since 4096 is 1000 in hex.
    /// </summary>
    public class VolumeIdAndFreeSpace_SR : BaseSerializable
    {
        public UInt64                      VolumeId     { get; protected set; }
        public UInt64                      FreeSpace    { get; protected set; }


        public VolumeIdAndFreeSpace_SR()
        {
            this.VolumeId     = 0;
            this.FreeSpace    = 0;
        }

        public VolumeIdAndFreeSpace_SR(UInt64                   volumeId,
                                       UInt64                   freeSpace)
        {
            this.VolumeId     = volumeId;
            this.FreeSpace    = freeSpace;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write("<" + VolumeId.ToString("X") + ">");
            s.Write("<" + FreeSpace.ToString("X") + ">");
            s.Write('>');
        }

        /// <summary>
        /// The read order must stay VolumeId then FreeSpace to match Serialize. Both are ulongs, so
        /// swapping the order would exchange the values with no error raised.
        /// </summary>
        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

                    UInt64 VolumeId_;
            DeserializeUlong(s, '*', out VolumeId_);
            this.VolumeId = VolumeId_;

                    UInt64 FreeSpace_;
            DeserializeUlong(s, '*', out FreeSpace_);
            this.FreeSpace = FreeSpace_;


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by volume first, so (1, 500) sorts before (2, 10) even though 500 is greater than
        /// 10.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            VolumeIdAndFreeSpace_SR rhs = (VolumeIdAndFreeSpace_SR)o;
            ret = VolumeId.CompareTo(rhs.VolumeId);
            if (ret != 0) return ret;
            ret = FreeSpace.CompareTo(rhs.FreeSpace);
            if (ret != 0) return ret;
            return 0;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// The two hashes are added, so (a, b) and (b, a) get the same hash; CompareTo still tells
        /// them apart.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            hash += VolumeId.GetHashCode();
            hash += FreeSpace.GetHashCode();
            return hash;
        }

        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("VolumeId=");
            ret.Append(VolumeId.ToString());
            ret.Append(" ");

            ret.Append("FreeSpace=");
            ret.Append(FreeSpace.ToString());
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        /// <summary>
        /// Each field is drawn independently, so FreeSpace has no relation to VolumeId.
        /// </summary>
        public override void SetRandom(Random rand)
        {

            VolumeId = NextUInt64(rand);

            FreeSpace = NextUInt64(rand);
            }
        }

    /// <summary>
    /// Reports one pool: an occupied-space count, an ordered list of volume and free-space pairs,
    /// and an active flag. The list sits between the two scalars, so the flag's &lt;0&gt; or
    /// &lt;1&gt; follows the ']' in the text.
    /// </summary>
    public class GrainPoolStatus_SR : BaseSerializable
    {
        public UInt64                               OccupiedSpaceLbs             { get; protected set; }
        public List<VolumeIdAndFreeSpace_SR>        LogVolumesToFreeSpaceMap    { get; protected set; }
        public Boolean                              IsActive                    { get; protected set; }


        public GrainPoolStatus_SR()
        {
            this.OccupiedSpaceLbs              = 0;
            // Starts with an empty list so that Deserialize's check passes on a fresh instance.
            this.LogVolumesToFreeSpaceMap    = new List<VolumeIdAndFreeSpace_SR>();
            this.IsActive                    = false;
        }

        public GrainPoolStatus_SR(UInt64                               occupiedSpaceLbs,
                                  List<VolumeIdAndFreeSpace_SR>        logVolumesToFreeSpaceMap,
                                  Boolean                              isActive)
        {
            this.OccupiedSpaceLbs              = occupiedSpaceLbs;
            this.LogVolumesToFreeSpaceMap    = logVolumesToFreeSpaceMap;
            this.IsActive                    = isActive;
        }

        /// <summary>
        /// For 16 occupied, one volume pair (2, 4096) and active, the output is
        /// &lt;&lt;10&gt;[&lt;&lt;2&gt;&lt;1000&gt;&gt;]&lt;1&gt;&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write("<" + OccupiedSpaceLbs.ToString("X") + ">");
            s.Write('[');
            for (int i = 0; i < LogVolumesToFreeSpaceMap.Count; i++)
            {
                LogVolumesToFreeSpaceMap[i].Serialize(s);
            }
            s.Write(']');
            s.Write("<" + (IsActive ? "1" : "0") + ">");
            s.Write('>');
        }

        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

                    UInt64 OccupiedSpaceLbs_;
            DeserializeUlong(s, '*', out OccupiedSpaceLbs_);
            this.OccupiedSpaceLbs = OccupiedSpaceLbs_;

            // Refuses to append to an existing list. OccupiedSpaceLbs has already been replaced
            // when this throws.
            if (LogVolumesToFreeSpaceMap.Count > 0)
            {
                throw new FormatException("LogVolumesToFreeSpaceMap is not empty");
            }

            s.Read(c, 0, 1);
            if (c[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }

            // Elements use ']' as their end mark. After the false read has consumed ']', the
            // stream is positioned at the IsActive field.
            while(true)
            {
                VolumeIdAndFreeSpace_SR element = new VolumeIdAndFreeSpace_SR();
                Boolean found = element.Deserialize(s, ']');
                if (found == true)
                {
                    LogVolumesToFreeSpaceMap.Add(element);
                }
                else
                {
                    break;
                }
            }


                    // Read only after the list, at the same position where Serialize writes it.
                    Boolean IsActive_;
            DeserializeBool(s, '*', out IsActive_);
            this.IsActive = IsActive_;


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Compares occupied space, then list length, then the pairs in order, then IsActive. The
        /// flag matters only when everything before it is equal.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            GrainPoolStatus_SR rhs = (GrainPoolStatus_SR)o;
            ret = OccupiedSpaceLbs.CompareTo(rhs.OccupiedSpaceLbs);
            if (ret != 0) return ret;
            if (LogVolumesToFreeSpaceMap.Count != rhs.LogVolumesToFreeSpaceMap.Count)
            {
                return LogVolumesToFreeSpaceMap.Count - rhs.LogVolumesToFreeSpaceMap.Count;
            }

            for (int i = 0; i < LogVolumesToFreeSpaceMap.Count; i++)
            {
                ret = LogVolumesToFreeSpaceMap[i].CompareTo(rhs.LogVolumesToFreeSpaceMap[i]);
                if (ret != 0) return ret;
            }

            // Boolean comparison puts false before true, so an inactive status sorts first when
            // all else matches.
            ret = IsActive.CompareTo(rhs.IsActive);
            if (ret != 0) return ret;
            return 0;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            hash += OccupiedSpaceLbs.GetHashCode();
            // The list's contents are hashed, not the list reference.
            foreach (VolumeIdAndFreeSpace_SR e in LogVolumesToFreeSpaceMap) hash += e.GetHashCode();
            hash += IsActive.GetHashCode();
            return hash;
        }

        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("OccupiedSpaceLbs=");
            ret.Append(OccupiedSpaceLbs.ToString());
            ret.Append(" ");

            ret.Append("LogVolumesToFreeSpaceMap=");
            ret.Append("[");
            for (int i = 0; i < LogVolumesToFreeSpaceMap.Count; i++)
            {
                ret.Append(LogVolumesToFreeSpaceMap[i] + " ");
            }
            ret.Append("]");
            ret.Append(" ");

            ret.Append("IsActive=");
            ret.Append(IsActive.ToString());
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        /// <summary>
        /// A random status holds from 0 to 999 volume pairs, appended to any existing ones, with
        /// the flag drawn last.
        /// </summary>
        public override void SetRandom(Random rand)
        {

            OccupiedSpaceLbs = NextUInt64(rand);

            Int32 LogVolumesToFreeSpaceMapCount = rand.Next(0, 1000);
            for (Int32 i = 0; i < LogVolumesToFreeSpaceMapCount; i++)
            {
                VolumeIdAndFreeSpace_SR elem = new VolumeIdAndFreeSpace_SR();
                elem.SetRandom(rand);
                LogVolumesToFreeSpaceMap.Add(elem);
            }

            IsActive = rand.Next(0, 2) == 0 ? false : true;
            }
        }

    /// <summary>
    /// Maps ulong keys to status records. A Dictionary has no defined enumeration order, so
    /// Serialize writes entries in whatever order the map yields, while CompareTo sorts the keys
    /// first.
    /// </summary>
    public class QueryAllGrainPoolsRsp_SR : BaseSerializable
    {
        public Dictionary<UInt64, GrainPoolStatus_SR>         StatusMap    { get; protected set; }


        public QueryAllGrainPoolsRsp_SR()
        {
            this.StatusMap    = new Dictionary<UInt64, GrainPoolStatus_SR>();
        }

        public QueryAllGrainPoolsRsp_SR(Dictionary<UInt64, GrainPoolStatus_SR>         statusMap)
        {
            this.StatusMap    = statusMap;
        }

        /// <summary>
        /// Each entry is written as the key in hex, e.g. &lt;7&gt;, followed directly by the status
        /// record's own bracketed text, all inside &lt;{ and }&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write('{');
            // Because enumeration order is unspecified, two equal maps may produce different text;
            // compare parsed objects rather than serialized strings.
            foreach (var entry in StatusMap)
            {
                s.Write("<" + entry.Key.ToString("X") + ">");
                entry.Value.Serialize(s);
            }
            s.Write('}');
            s.Write('>');
        }

        /// <summary>
        /// No scalar member comes before the map, so '{' must follow the opening '&lt;' directly.
        /// </summary>
        public Boolean Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];

            // If the container is empty, return false to signify the end of the collection
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            // Check for the beginning of the serialized class
            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Parse each member

            if (StatusMap.Count > 0)
            {
                throw new FormatException("StatusMap is not empty");
            }

            // Reads the '{' that Serialize writes right after the opening '<'.
            s.Read(c, 0, 1);
            if (c[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");

            // Loops over key and value pairs, using the key read with '}' as the stop point. The
            // '>' check after the loop expects that final key read to have taken the '}'.
            while(true)
            {
                UInt64 key;
                bool result;
                result = DeserializeUlong(s, '}', out key);
                if (result == false)
                {
                    break;
                }
                else
                {
                    GrainPoolStatus_SR value = new GrainPoolStatus_SR();
                    // A status that starts with '}' right after a key means a key with no value.
                    // This raises a plain Exception rather than a FormatException, so handlers
                    // that catch only FormatException do not receive it.
                    result = value.Deserialize(s, '}');
                    if (result == true)
                    {
                        // The indexer replaces any earlier value for a repeated key, so the last
                        // occurrence in the stream wins and the map can end up with fewer entries
                        // than the text holds.
                        StatusMap[key] = value;
                    }
                    else
                    {
                        throw new Exception("Unexpected dictionary value format");
                    }
                }
            }


            // Check for the ending of the serialized class
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            // We're done parsing
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Requires equal counts first. Both maps are then copied into SortedDictionary, so the
        /// entries on both sides are walked in ascending key order no matter how they were
        /// inserted.
        /// </summary>
        public override Int32 CompareTo(object o)
        {
            Int32 ret;
            QueryAllGrainPoolsRsp_SR rhs = (QueryAllGrainPoolsRsp_SR)o;
            if (StatusMap.Count != rhs.StatusMap.Count)
            {
                // A map with 2 entries against one with 5 returns -3 before any key is looked at.
                return StatusMap.Count - rhs.StatusMap.Count;
            }

            SortedDictionary<UInt64, GrainPoolStatus_SR> sortedMap = new SortedDictionary<UInt64, GrainPoolStatus_SR>(StatusMap);
            SortedDictionary<UInt64, GrainPoolStatus_SR> rhsSortedMap = new SortedDictionary<UInt64, GrainPoolStatus_SR>(rhs.StatusMap);
            IEnumerator<KeyValuePair<UInt64, GrainPoolStatus_SR>> ve = sortedMap.GetEnumerator();
            IEnumerator<KeyValuePair<UInt64, GrainPoolStatus_SR>> vr = rhsSortedMap.GetEnumerator();
            // The counts are equal, so both enumerators run out together. For {1: a, 5: b} against
            // {1: a, 7: c}, the first pair matches and then 5 against 7 returns a negative value
            // before b and c are compared.
            while (ve.MoveNext() && vr.MoveNext())
            {
                KeyValuePair<UInt64, GrainPoolStatus_SR> kve = ve.Current;
                KeyValuePair<UInt64, GrainPoolStatus_SR> kvr = vr.Current;
                ret = kve.Key.CompareTo(kvr.Key);
                if (ret != 0)
                {
                    return ret;
                }
                // The status records are compared only when the keys at this position match.
                ret = kve.Value.CompareTo(kvr.Value);
                if (ret != 0)
                {
                    return ret;
                }
            }
            return 0;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == null ||
                this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override Int32 GetHashCode()
        {
            Int32 hash = 0;
            // This sums the hashes of the entries, so two objects that are Equal return the same
            // hash code regardless of enumeration order.
            foreach (var entry in StatusMap) hash += entry.Key.GetHashCode() + entry.Value.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Prints each key in decimal followed by =&gt; and the status text, in the map's
        /// enumeration order, so the output can differ between equal maps.
        /// </summary>
        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");

            ret.Append("StatusMap=");
            ret.Append("{");
            foreach (var entry in StatusMap)
            {
                ret.Append(entry.Key + "=>");
                ret.Append(entry.Value + " ");
            }
            ret.Append("}");
            ret.Append(" ");

            ret.Append(">");
            return ret.ToString();
        }

        public override void SetRandom(Random rand)
        {

            // Draws from 0 to 999 entries. Each entry's status can in turn hold up to 999 volume
            // pairs, so one call can create as many as 999 × 999 = 998,001 pairs.
            Int32 StatusMapCount = rand.Next(0, 1000);
            for (Int32 i = 0; i < StatusMapCount; i++)
            {
                UInt64 key = 0;
                key = NextUInt64(rand);
                GrainPoolStatus_SR value = new GrainPoolStatus_SR();
                value.SetRandom(rand);
                // Keys come from NextUInt64 and go in through the indexer, so a repeated key
                // overwrites the earlier status and the map can end up smaller than
                // StatusMapCount.
                StatusMap[key]= value;
            }
            }
        }
    }
