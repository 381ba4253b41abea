/*
 * Holds one event record made of two strings, two enums, two 64-bit numbers, two more strings and
 * six string-keyed dictionaries, and converts it to and from a bracketed text form. Serialize
 * writes every member in declaration order as a <...> token, with strings quoted, numbers in
 * hexadecimal and each dictionary wrapped in braces. Deserialize reads the same tokens back in the
 * same order through the BaseSerializable helpers, so the two methods have to change together.
 * CompareTo gives a member-by-member order that Equals builds on, and SetRandom fills an instance
 * with generated data.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Every setter is protected, so outside callers change members only through Deserialize,
    /// SetRandom or the constructors; the dictionaries themselves stay mutable through their
    /// getters.
    /// </summary>
    public class AnalyticsEvent_SR : BaseSerializable
    {

        public String EventName { get; protected set; }
        public String Category { get; protected set; }
        /// <summary>
        /// Written as its int value in hexadecimal and read back through DeserializeEnum.
        /// </summary>
        public AnalyticsEventAccountType_SR AnalyticsAccount { get; protected set; }
        public AnalyticsEventPriority_SR EventPriority { get; protected set; }
        /// <summary>
        /// Written with the {0:X} format, so 255 becomes &lt;FF&gt; and 4096 becomes &lt;1000&gt;;
        /// read back with DeserializeUlong.
        /// </summary>
        public UInt64 Value { get; protected set; }
        public String Text { get; protected set; }
        public String Details { get; protected set; }
        public UInt64 VraTime { get; protected set; }
        /// <summary>
        /// Serialize writes entries in this dictionary's own enumeration order, but CompareTo sorts
        /// keys first, so that order does not affect equality.
        /// </summary>
        public Dictionary<String, String> StringEntries { get; protected set; }
        public Dictionary<String, UInt32> U32Entries { get; protected set; }
        public Dictionary<String, UInt64> U64Entries { get; protected set; }
        /// <summary>
        /// Negative values are written as two's-complement hex of the 64-bit value, so -1 becomes
        /// &lt;FFFFFFFFFFFFFFFF&gt;.
        /// </summary>
        public Dictionary<String, Int64> LongEntries { get; protected set; }
        /// <summary>
        /// The {0:X} format follows the value's type, so -1 here is written as &lt;FFFFFFFF&gt;,
        /// the 32-bit form.
        /// </summary>
        public Dictionary<String, int> IntEntries { get; protected set; }
        /// <summary>
        /// Values are held and written as strings and get the same quoting and quote check as
        /// StringEntries.
        /// </summary>
        public Dictionary<String, String> DoubleEntries { get; protected set; }






        /// <summary>
        /// Starts every string as empty and every dictionary as new and empty, which is the state
        /// Deserialize requires before it fills the dictionaries.
        /// </summary>
        public AnalyticsEvent_SR()
        {
            EventName = "";
            Category = "";
            AnalyticsAccount = AnalyticsEventAccountType_SR.ANALYTICS_ACCOUNT_DSS;
            EventPriority = AnalyticsEventPriority_SR.NORMAL_PRIORITY;
            Value = 0;
            Text = "";
            Details = "";
            VraTime = 0;
            StringEntries = new Dictionary<String, String>();
            U32Entries = new Dictionary<String, UInt32>();
            U64Entries = new Dictionary<String, UInt64>();
            LongEntries = new Dictionary<String, Int64>();
            IntEntries = new Dictionary<String, int>();
            DoubleEntries = new Dictionary<String, String>();
        }

        /// <summary>
        /// Stores the given dictionary references as they are, so later changes made by the caller
        /// show up in this event. A null string or dictionary held here makes Serialize, CompareTo,
        /// GetHashCode and ToString throw NullReferenceException once they reach that member.
        /// </summary>
        public AnalyticsEvent_SR(
            String eventName,
            String category,
            AnalyticsEventAccountType_SR analyticsAccount,
            AnalyticsEventPriority_SR eventPriority,
            UInt64 value,
            String text,
            String details,
            UInt64 vraTime,
            Dictionary<String, String> stringEntries,
            Dictionary<String, UInt32> u32Entries,
            Dictionary<String, UInt64> u64Entries,
            Dictionary<String, Int64> longEntries,
            Dictionary<String, int> intEntries,
            Dictionary<String, String> doubleEntries)
        {
            EventName = eventName;
            Category = category;
            AnalyticsAccount = analyticsAccount;
            EventPriority = eventPriority;
            Value = value;
            Text = text;
            Details = details;
            VraTime = vraTime;
            StringEntries = stringEntries;
            U32Entries = u32Entries;
            U64Entries = u64Entries;
            LongEntries = longEntries;
            IntEntries = intEntries;
            DoubleEntries = doubleEntries;
        }



        /// <summary>
        /// Writes one token per member and then '&gt;' to close the opening '&lt;'. Example:
        /// EventName "a", Category "b", an account whose int value is 1, a priority whose int value
        /// is 2, Value 255, empty Text and Details, VraTime 16 and no dictionary entries give
        /// &lt;&lt;"a"&gt;&lt;"b"&gt;&lt;1&gt;&lt;2&gt;&lt;FF&gt;&lt;""&gt;&lt;""&gt;&lt;10&gt;{}{}{}{}{}{}&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Strings are written without escaping, so a '"' inside one is rejected with an
            // exception. Tokens already written stay in the stream, so a failure partway through
            // leaves partial output behind.
            if (this.EventName.Contains("\""))
            {
                throw new Exception("serializer cannot serialize strings with double quotes (\") member name=EventName val=" + this.EventName);
            }
            s.Write("<\"" + this.EventName + "\">");
            if (this.Category.Contains("\""))
            {
                throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Category val=" + this.Category);
            }
            s.Write("<\"" + this.Category + "\">");
            // Enum members are cast to int before formatting, so the token holds the underlying
            // number, not the member name.
            s.Write(string.Format("<{0:X}>", (int)this.AnalyticsAccount));
            s.Write(string.Format("<{0:X}>", (int)this.EventPriority));
            s.Write(string.Format("<{0:X}>", this.Value));
            if (this.Text.Contains("\""))
            {
                throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Text val=" + this.Text);
            }
            s.Write("<\"" + this.Text + "\">");
            if (this.Details.Contains("\""))
            {
                throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Details val=" + this.Details);
            }
            s.Write("<\"" + this.Details + "\">");
            s.Write(string.Format("<{0:X}>", this.VraTime));
            // Each dictionary is written as '{', then alternating key and value tokens, then '}';
            // an empty dictionary becomes {}.
            s.Write("{");
            foreach (KeyValuePair<String, String> pair in this.StringEntries)
            {
                if (pair.Key.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Key val=" + pair.Key);
                }
                s.Write("<\"" + pair.Key + "\">");
                if (pair.Value.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Value val=" + pair.Value);
                }
                s.Write("<\"" + pair.Value + "\">");
            }
            s.Write("}");
            s.Write("{");
            // Keys get the same quote check as strings; the numeric values need none because hex
            // digits never contain a quote.
            foreach (KeyValuePair<String, UInt32> pair in this.U32Entries)
            {
                if (pair.Key.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Key val=" + pair.Key);
                }
                s.Write("<\"" + pair.Key + "\">");
                s.Write(string.Format("<{0:X}>", pair.Value));
            }
            s.Write("}");
            s.Write("{");
            foreach (KeyValuePair<String, UInt64> pair in this.U64Entries)
            {
                if (pair.Key.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Key val=" + pair.Key);
                }
                s.Write("<\"" + pair.Key + "\">");
                s.Write(string.Format("<{0:X}>", pair.Value));
            }
            s.Write("}");
            s.Write("{");
            foreach (KeyValuePair<String, Int64> pair in this.LongEntries)
            {
                if (pair.Key.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Key val=" + pair.Key);
                }
                s.Write("<\"" + pair.Key + "\">");
                s.Write(string.Format("<{0:X}>", pair.Value));
            }
            s.Write("}");
            s.Write("{");
            foreach (KeyValuePair<String, int> pair in this.IntEntries)
            {
                if (pair.Key.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Key val=" + pair.Key);
                }
                s.Write("<\"" + pair.Key + "\">");
                s.Write(string.Format("<{0:X}>", pair.Value));
            }
            s.Write("}");
            s.Write("{");
            // Both keys and values are strings here, so both get the quote check, as in
            // StringEntries.
            foreach (KeyValuePair<String, String> pair in this.DoubleEntries)
            {
                if (pair.Key.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Key val=" + pair.Key);
                }
                s.Write("<\"" + pair.Key + "\">");
                if (pair.Value.Contains("\""))
                {
                    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=pair.Value val=" + pair.Value);
                }
                s.Write("<\"" + pair.Value + "\">");
            }
            s.Write("}");
            // Closing the token here makes the whole event one bracketed unit, which lets a list
            // write events back to back with no separators.
            s.Write(">");
        }




        /// <summary>
        /// Reads one event in the layout Serialize writes and returns true. If the first char
        /// equals containerEndChar, it returns false without reading further, which lets a list
        /// reader stop at its closing bracket. Any first char other than that or '&lt;' throws
        /// FormatException. Scalars are assigned as soon as they are read, so a later failure
        /// leaves the instance partly overwritten.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {

            char[] buf = new char[2];

            // The end-of-container check comes before the '<' check so that a closing bracket ends
            // a list instead of raising an error.
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            String EventName_temp = "";
            // '*' is passed as the end char for every scalar member, while the dictionary loops
            // below pass '}'.
            BaseSerializable.DeserializeString(s, '*', out EventName_temp);
            this.EventName = EventName_temp;

            String Category_temp = "";
            BaseSerializable.DeserializeString(s, '*', out Category_temp);
            this.Category = Category_temp;

            // The initial values only satisfy the compiler; an out argument has to be assigned by
            // the called method before it returns.
            AnalyticsEventAccountType_SR AnalyticsAccount_temp = AnalyticsEventAccountType_SR.ANALYTICS_ACCOUNT_DSS;
            BaseSerializable.DeserializeEnum< AnalyticsEventAccountType_SR>(s, '*', out AnalyticsAccount_temp);
            this.AnalyticsAccount = AnalyticsAccount_temp;

            AnalyticsEventPriority_SR EventPriority_temp = AnalyticsEventPriority_SR.NORMAL_PRIORITY;
            BaseSerializable.DeserializeEnum< AnalyticsEventPriority_SR>(s, '*', out EventPriority_temp);
            this.EventPriority = EventPriority_temp;

            UInt64 Value_temp = 0;
            BaseSerializable.DeserializeUlong(s, '*', out Value_temp);
            this.Value = Value_temp;

            String Text_temp = "";
            BaseSerializable.DeserializeString(s, '*', out Text_temp);
            this.Text = Text_temp;

            String Details_temp = "";
            BaseSerializable.DeserializeString(s, '*', out Details_temp);
            this.Details = Details_temp;

            UInt64 VraTime_temp = 0;
            BaseSerializable.DeserializeUlong(s, '*', out VraTime_temp);
            this.VraTime = VraTime_temp;

            // Pairs are added one by one, so a dictionary that already holds entries is rejected
            // rather than merged. This check runs only after all the scalars are already stored.
            if(this.StringEntries.Count > 0)
                throw new FormatException("StringEntries is not empty");

            // Consumes the opening brace that Serialize writes before each dictionary.
            s.Read(buf, 0, 1);
            if(buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");

            // Reads key/value pairs until DeserializeString reports no key. It passes '}', the
            // char Serialize writes after the last pair. The next step expects '{' at once, so
            // that closing brace has to be consumed by the failing key read.
            for(;;)
            {
                bool keyValDeser;

                String DictKey1 = "";
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictKey1);
                if(!keyValDeser)
                {
                    break;
                }
                String DictValue1 = "";
                // A key without a value is an error, while a missing key simply ends the loop.
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictValue1);
                if(keyValDeser)
                {
                    // Indexer assignment means a repeated key keeps its last value: "k"→"1"
                    // followed by "k"→"2" leaves "k"→"2".
                    this.StringEntries[DictKey1] = DictValue1;
                } else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }

            // Each remaining dictionary repeats the same pattern: an emptiness check, the '{',
            // then pairs until the key read returns false.
            if(this.U32Entries.Count > 0)
                throw new FormatException("U32Entries is not empty");

            s.Read(buf, 0, 1);
            if(buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");

            for(;;)
            {
                bool keyValDeser;

                String DictKey2 = "";
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictKey2);
                if(!keyValDeser)
                {
                    break;
                }
                UInt32 DictValue2 = 0;
                keyValDeser = BaseSerializable.DeserializeUint(s, '}', out DictValue2);
                if(keyValDeser)
                {
                    this.U32Entries[DictKey2] = DictValue2;
                } else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }

            if(this.U64Entries.Count > 0)
                throw new FormatException("U64Entries is not empty");

            s.Read(buf, 0, 1);
            if(buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");

            for(;;)
            {
                bool keyValDeser;

                String DictKey3 = "";
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictKey3);
                if(!keyValDeser)
                {
                    break;
                }
                UInt64 DictValue3 = 0;
                keyValDeser = BaseSerializable.DeserializeUlong(s, '}', out DictValue3);
                if(keyValDeser)
                {
                    this.U64Entries[DictKey3] = DictValue3;
                } else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }

            if(this.LongEntries.Count > 0)
                throw new FormatException("LongEntries is not empty");

            s.Read(buf, 0, 1);
            if(buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");

            for(;;)
            {
                bool keyValDeser;

                String DictKey4 = "";
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictKey4);
                if(!keyValDeser)
                {
                    break;
                }
                Int64 DictValue4 = 0;
                // For a round trip, DeserializeLong has to accept the two's-complement hex that
                // Serialize writes for negative values.
                keyValDeser = BaseSerializable.DeserializeLong(s, '}', out DictValue4);
                if(keyValDeser)
                {
                    this.LongEntries[DictKey4] = DictValue4;
                } else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }

            if(this.IntEntries.Count > 0)
                throw new FormatException("IntEntries is not empty");

            s.Read(buf, 0, 1);
            if(buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");

            for(;;)
            {
                bool keyValDeser;

                String DictKey5 = "";
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictKey5);
                if(!keyValDeser)
                {
                    break;
                }
                Int32 DictValue5 = 0;
                // For a round trip, DeserializeInt has to accept the 32-bit two's-complement hex,
                // such as FFFFFFFF for -1.
                keyValDeser = BaseSerializable.DeserializeInt(s, '}', out DictValue5);
                if(keyValDeser)
                {
                    this.IntEntries[DictKey5] = DictValue5;
                } else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }

            if(this.DoubleEntries.Count > 0)
                throw new FormatException("DoubleEntries is not empty");

            s.Read(buf, 0, 1);
            if(buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");

            for(;;)
            {
                bool keyValDeser;

                String DictKey6 = "";
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictKey6);
                if(!keyValDeser)
                {
                    break;
                }
                String DictValue6 = "";
                keyValDeser = BaseSerializable.DeserializeString(s, '}', out DictValue6);
                if(keyValDeser)
                {
                    this.DoubleEntries[DictKey6] = DictValue6;
                } else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }

            // Reads the '>' that closes the event; any other char means the stream and this layout
            // disagree.
            s.Read(buf, 0, 1);
            if(buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Entry point for a standalone event. With '*' as the end char, a stream that starts with
        /// '*' counts as a failure and becomes a FormatException rather than a false return.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }



        /// <summary>
        /// Returns the first nonzero comparison, taking members in declaration order, so EventName
        /// outranks everything after it. String members use String.CompareTo, which is
        /// culture-sensitive. A non-event argument throws InvalidCastException. A null argument
        /// casts to null and then throws NullReferenceException at the first member access.
        /// </summary>
        public override int CompareTo(object o)
        {
            int comp;

            AnalyticsEvent_SR other = (AnalyticsEvent_SR)o;

            comp = this.EventName.CompareTo(other.EventName);
            if(comp != 0)
            {
                return comp;
            }

            comp = this.Category.CompareTo(other.Category);
            if(comp != 0)
            {
                return comp;
            }

            comp = this.AnalyticsAccount.CompareTo(other.AnalyticsAccount);
            if(comp != 0)
            {
                return comp;
            }

            comp = this.EventPriority.CompareTo(other.EventPriority);
            if(comp != 0)
            {
                return comp;
            }

            comp = this.Value.CompareTo(other.Value);
            if(comp != 0)
            {
                return comp;
            }

            comp = this.Text.CompareTo(other.Text);
            if(comp != 0)
            {
                return comp;
            }

            comp = this.Details.CompareTo(other.Details);
            if(comp != 0)
            {
                return comp;
            }

            comp = this.VraTime.CompareTo(other.VraTime);
            if(comp != 0)
            {
                return comp;
            }

            // A dictionary with fewer entries sorts first: 3 entries against 5 returns 3 - 5 = -2.
            // Only equal counts go on to the pairwise walk.
            if(this.StringEntries.Count != other.StringEntries.Count)
            {
                return this.StringEntries.Count - other.StringEntries.Count;
            }

            // Copying into SortedDictionary walks both sides in ascending key order; plain
            // Dictionary enumeration order could differ between two dictionaries that hold the
            // same pairs.
            SortedDictionary<String, String> thisSortedDict = new SortedDictionary<String, String>(this.StringEntries);
            SortedDictionary<String, String> otherSortedDict = new SortedDictionary<String, String>(other.StringEntries);

            IEnumerator<KeyValuePair<String, String>> thisEnum = thisSortedDict.GetEnumerator();
            IEnumerator<KeyValuePair<String, String>> otherEnum = otherSortedDict.GetEnumerator();

            // The counts are equal at this point, so both enumerators run out on the same step,
            // and && stops the walk there.
            while (thisEnum.MoveNext() && otherEnum.MoveNext())
            {
                KeyValuePair<String, String> thisKVPair = thisEnum.Current;
                KeyValuePair<String, String> otherKVPair = otherEnum.Current;

                // Keys decide before values, so {"a"→"z"} sorts before {"b"→"a"}.
                comp = thisKVPair.Key.CompareTo(otherKVPair.Key);
                if(comp != 0)
                {
                    return comp;
                }
                comp = thisKVPair.Value.CompareTo(otherKVPair.Value);
                if(comp != 0)
                {
                    return comp;
                }
            }

            // Each remaining dictionary goes through the same count check and then the same sorted
            // pairwise walk.
            if(this.U32Entries.Count != other.U32Entries.Count)
            {
                return this.U32Entries.Count - other.U32Entries.Count;
            }

            SortedDictionary<String, UInt32> thisSortedDict2 = new SortedDictionary<String, UInt32>(this.U32Entries);
            SortedDictionary<String, UInt32> otherSortedDict2 = new SortedDictionary<String, UInt32>(other.U32Entries);

            IEnumerator<KeyValuePair<String, UInt32>> thisEnum2 = thisSortedDict2.GetEnumerator();
            IEnumerator<KeyValuePair<String, UInt32>> otherEnum2 = otherSortedDict2.GetEnumerator();

            while (thisEnum2.MoveNext() && otherEnum2.MoveNext())
            {
                KeyValuePair<String, UInt32> thisKVPair2 = thisEnum2.Current;
                KeyValuePair<String, UInt32> otherKVPair2 = otherEnum2.Current;

                comp = thisKVPair2.Key.CompareTo(otherKVPair2.Key);
                if(comp != 0)
                {
                    return comp;
                }
                comp = thisKVPair2.Value.CompareTo(otherKVPair2.Value);
                if(comp != 0)
                {
                    return comp;
                }
            }

            if(this.U64Entries.Count != other.U64Entries.Count)
            {
                return this.U64Entries.Count - other.U64Entries.Count;
            }

            SortedDictionary<String, UInt64> thisSortedDict3 = new SortedDictionary<String, UInt64>(this.U64Entries);
            SortedDictionary<String, UInt64> otherSortedDict3 = new SortedDictionary<String, UInt64>(other.U64Entries);

            IEnumerator<KeyValuePair<String, UInt64>> thisEnum3 = thisSortedDict3.GetEnumerator();
            IEnumerator<KeyValuePair<String, UInt64>> otherEnum3 = otherSortedDict3.GetEnumerator();

            while (thisEnum3.MoveNext() && otherEnum3.MoveNext())
            {
                KeyValuePair<String, UInt64> thisKVPair3 = thisEnum3.Current;
                KeyValuePair<String, UInt64> otherKVPair3 = otherEnum3.Current;

                comp = thisKVPair3.Key.CompareTo(otherKVPair3.Key);
                if(comp != 0)
                {
                    return comp;
                }
                comp = thisKVPair3.Value.CompareTo(otherKVPair3.Value);
                if(comp != 0)
                {
                    return comp;
                }
            }

            if(this.LongEntries.Count != other.LongEntries.Count)
            {
                return this.LongEntries.Count - other.LongEntries.Count;
            }

            SortedDictionary<String, Int64> thisSortedDict4 = new SortedDictionary<String, Int64>(this.LongEntries);
            SortedDictionary<String, Int64> otherSortedDict4 = new SortedDictionary<String, Int64>(other.LongEntries);

            IEnumerator<KeyValuePair<String, Int64>> thisEnum4 = thisSortedDict4.GetEnumerator();
            IEnumerator<KeyValuePair<String, Int64>> otherEnum4 = otherSortedDict4.GetEnumerator();

            while (thisEnum4.MoveNext() && otherEnum4.MoveNext())
            {
                KeyValuePair<String, Int64> thisKVPair4 = thisEnum4.Current;
                KeyValuePair<String, Int64> otherKVPair4 = otherEnum4.Current;

                comp = thisKVPair4.Key.CompareTo(otherKVPair4.Key);
                if(comp != 0)
                {
                    return comp;
                }
                comp = thisKVPair4.Value.CompareTo(otherKVPair4.Value);
                if(comp != 0)
                {
                    return comp;
                }
            }

            if(this.IntEntries.Count != other.IntEntries.Count)
            {
                return this.IntEntries.Count - other.IntEntries.Count;
            }

            SortedDictionary<String, Int32> thisSortedDict5 = new SortedDictionary<String, Int32>(this.IntEntries);
            SortedDictionary<String, Int32> otherSortedDict5 = new SortedDictionary<String, Int32>(other.IntEntries);

            IEnumerator<KeyValuePair<String, Int32>> thisEnum5 = thisSortedDict5.GetEnumerator();
            IEnumerator<KeyValuePair<String, Int32>> otherEnum5 = otherSortedDict5.GetEnumerator();

            while (thisEnum5.MoveNext() && otherEnum5.MoveNext())
            {
                KeyValuePair<String, Int32> thisKVPair5 = thisEnum5.Current;
                KeyValuePair<String, Int32> otherKVPair5 = otherEnum5.Current;

                comp = thisKVPair5.Key.CompareTo(otherKVPair5.Key);
                if(comp != 0)
                {
                    return comp;
                }
                comp = thisKVPair5.Value.CompareTo(otherKVPair5.Value);
                if(comp != 0)
                {
                    return comp;
                }
            }

            if(this.DoubleEntries.Count != other.DoubleEntries.Count)
            {
                return this.DoubleEntries.Count - other.DoubleEntries.Count;
            }

            SortedDictionary<String, String> thisSortedDict6 = new SortedDictionary<String, String>(this.DoubleEntries);
            SortedDictionary<String, String> otherSortedDict6 = new SortedDictionary<String, String>(other.DoubleEntries);

            IEnumerator<KeyValuePair<String, String>> thisEnum6 = thisSortedDict6.GetEnumerator();
            IEnumerator<KeyValuePair<String, String>> otherEnum6 = otherSortedDict6.GetEnumerator();

            while (thisEnum6.MoveNext() && otherEnum6.MoveNext())
            {
                KeyValuePair<String, String> thisKVPair6 = thisEnum6.Current;
                KeyValuePair<String, String> otherKVPair6 = otherEnum6.Current;

                comp = thisKVPair6.Key.CompareTo(otherKVPair6.Key);
                if(comp != 0)
                {
                    return comp;
                }
                comp = thisKVPair6.Value.CompareTo(otherKVPair6.Value);
                if(comp != 0)
                {
                    return comp;
                }
            }

            // Reached only when every member and every dictionary entry compares equal.
            return 0;
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a base
        /// instance; otherwise it delegates to CompareTo.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds the member hash codes together, with wraparound on overflow. The dictionaries
        /// contribute only their entry counts, so two records holding equal but separate
        /// dictionaries hash alike.
        /// </summary>
        public override int GetHashCode()
        {

            int returnHashCode = 0;

            returnHashCode += this.EventName.GetHashCode();
            returnHashCode += this.Category.GetHashCode();
            returnHashCode += this.AnalyticsAccount.GetHashCode();
            returnHashCode += this.EventPriority.GetHashCode();
            returnHashCode += this.Value.GetHashCode();
            returnHashCode += this.Text.GetHashCode();
            returnHashCode += this.Details.GetHashCode();
            returnHashCode += this.VraTime.GetHashCode();
            returnHashCode += this.StringEntries.Count;
            returnHashCode += this.U32Entries.Count;
            returnHashCode += this.U64Entries.Count;
            returnHashCode += this.LongEntries.Count;
            returnHashCode += this.IntEntries.Count;
            returnHashCode += this.DoubleEntries.Count;

            return returnHashCode;
        }

        /// <summary>
        /// Builds a readable dump that differs from the serialized form. Strings are unquoted,
        /// numbers are decimal, enums print through their own ToString, and dictionary pairs print
        /// as key=&gt;value followed by a space, in enumeration order rather than sorted order.
        /// Output from this method cannot be read back by Deserialize.
        /// </summary>
        public override String ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("<");
            strBuilder.Append("EventName=");
            strBuilder.Append(this.EventName.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("Category=");
            strBuilder.Append(this.Category.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("AnalyticsAccount=");
            strBuilder.Append(this.AnalyticsAccount.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("EventPriority=");
            strBuilder.Append(this.EventPriority.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("Value=");
            strBuilder.Append(this.Value.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("Text=");
            strBuilder.Append(this.Text.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("Details=");
            strBuilder.Append(this.Details.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("VraTime=");
            strBuilder.Append(this.VraTime.ToString());
            strBuilder.Append(" ");
            strBuilder.Append("StringEntries=");
            strBuilder.Append("{");
            foreach (KeyValuePair<String, String> pair in this.StringEntries)
            {
                strBuilder.Append(pair.Key + "=>");
                strBuilder.Append(pair.Value + " ");
            }
            strBuilder.Append("}");
            strBuilder.Append(" ");
            strBuilder.Append("U32Entries=");
            strBuilder.Append("{");
            foreach (KeyValuePair<String, UInt32> pair in this.U32Entries)
            {
                strBuilder.Append(pair.Key + "=>");
                strBuilder.Append(pair.Value + " ");
            }
            strBuilder.Append("}");
            strBuilder.Append(" ");
            strBuilder.Append("U64Entries=");
            strBuilder.Append("{");
            foreach (KeyValuePair<String, UInt64> pair in this.U64Entries)
            {
                strBuilder.Append(pair.Key + "=>");
                strBuilder.Append(pair.Value + " ");
            }
            strBuilder.Append("}");
            strBuilder.Append(" ");
            strBuilder.Append("LongEntries=");
            strBuilder.Append("{");
            foreach (KeyValuePair<String, Int64> pair in this.LongEntries)
            {
                strBuilder.Append(pair.Key + "=>");
                strBuilder.Append(pair.Value + " ");
            }
            strBuilder.Append("}");
            strBuilder.Append(" ");
            strBuilder.Append("IntEntries=");
            strBuilder.Append("{");
            foreach (KeyValuePair<String, Int32> pair in this.IntEntries)
            {
                strBuilder.Append(pair.Key + "=>");
                strBuilder.Append(pair.Value + " ");
            }
            strBuilder.Append("}");
            strBuilder.Append(" ");
            strBuilder.Append("DoubleEntries=");
            strBuilder.Append("{");
            foreach (KeyValuePair<String, String> pair in this.DoubleEntries)
            {
                strBuilder.Append(pair.Key + "=>");
                strBuilder.Append(pair.Value + " ");
            }
            strBuilder.Append("}");
            strBuilder.Append(" ");
            strBuilder.Append(">");
            return strBuilder.ToString();
        }

        /// <summary>
        /// Adds to whatever the instance already holds, because the dictionaries are not cleared
        /// first. Each dictionary gets a size drawn from 0 to 999, but random keys can collide and
        /// overwrite each other, so a dictionary may end up with fewer entries than drawn.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            this.EventName = RandomString(rand);
            this.Category = RandomString(rand);
            // C# allows any int to be cast to an enum, so values from 0 to 99 with no named member
            // can appear. Serialize and CompareTo work with them as plain numbers.
            this.AnalyticsAccount = (AnalyticsEventAccountType_SR)rand.Next(0, 100);
            this.EventPriority = (AnalyticsEventPriority_SR)rand.Next(0, 100);
            this.Value = NextUInt64(rand);
            this.Text = RandomString(rand);
            this.Details = RandomString(rand);
            this.VraTime = NextUInt64(rand);
            // The upper bound of Random.Next is exclusive, so sizes run from 0 to 999.
            int DictSize = rand.Next(0, 1000);
            for (int i = 0; i < DictSize; i++)
            {
                String elKey = String.Empty;
                elKey = RandomString(rand);
                String elVal = String.Empty;
                elVal = RandomString(rand);
                this.StringEntries[elKey] = elVal;
            }
            int DictSize2 = rand.Next(0, 1000);
            for (int i = 0; i < DictSize2; i++)
            {
                String elKey2 = String.Empty;
                elKey2 = RandomString(rand);
                UInt32 elVal2 = 0;
                elVal2 = NextUInt32(rand);
                this.U32Entries[elKey2] = elVal2;
            }
            int DictSize3 = rand.Next(0, 1000);
            for (int i = 0; i < DictSize3; i++)
            {
                String elKey3 = String.Empty;
                elKey3 = RandomString(rand);
                UInt64 elVal3 = 0;
                elVal3 = NextUInt64(rand);
                this.U64Entries[elKey3] = elVal3;
            }
            int DictSize4 = rand.Next(0, 1000);
            for (int i = 0; i < DictSize4; i++)
            {
                String elKey4 = String.Empty;
                elKey4 = RandomString(rand);
                Int64 elVal4 = 0;
                elVal4 = NextInt64(rand);
                this.LongEntries[elKey4] = elVal4;
            }
            int DictSize5 = rand.Next(0, 1000);
            for (int i = 0; i < DictSize5; i++)
            {
                String elKey5 = String.Empty;
                elKey5 = RandomString(rand);
                Int32 elVal5 = 0;
                // The exclusive upper bound gives values from 0 to Int32.MaxValue - 1, so the
                // negative-number path of IntEntries is never exercised by this method.
                elVal5 = rand.Next(0, Int32.MaxValue);
                this.IntEntries[elKey5] = elVal5;
            }
            int DictSize6 = rand.Next(0, 1000);
            for (int i = 0; i < DictSize6; i++)
            {
                String elKey6 = String.Empty;
                elKey6 = RandomString(rand);
                String elVal6 = String.Empty;
                elVal6 = RandomString(rand);
                this.DoubleEntries[elKey6] = elVal6;
            }
        }
    }
}
