/*
 * Holds a list of unsigned 64-bit values and an optional string, and writes them in the bracketed
 * text format. The list is written as '[' followed by one hex field per element and then ']'. The
 * string is written as a presence flag followed, when present, by the text wrapped in double
 * quotes. Deserialize reads the list until the element reader reports the closing bracket, so it
 * must start from an empty list. CompareTo, GetHashCode, ToString and SetRandom walk the same two
 * members in the same order.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace ValriTro.Serialization {
public class PorterEndpointParamsTest_SR : BaseSerializable {
    public List<ulong> UlongParams { get; protected set; }
    public string SemiColonSeparatedStringParams { get; protected set; }

    /// <summary>
    /// The list starts empty and the string starts null, which is the state Deserialize requires.
    /// </summary>
    public PorterEndpointParamsTest_SR() {
        UlongParams = new List<ulong>();

        SemiColonSeparatedStringParams = null;
    }
    
    public PorterEndpointParamsTest_SR(
        List<ulong> ulongParams, 
        string semiColonSeparatedStringParams) {
        UlongParams = ulongParams;
        SemiColonSeparatedStringParams = semiColonSeparatedStringParams;
    }
    /// <summary>
    /// For the list {3, 255} and the string "a;b", the output is
    /// "&lt;[&lt;3&gt;&lt;FF&gt;]&lt;1&gt;&lt;"a;b"&gt;&gt;". An empty list is written as "[]".
    /// </summary>
    public override void Serialize(StreamWriter s) {
        s.Write("<");
        
        // serialize member UlongParams
        s.Write("[");
        for(int i=0; i<UlongParams.Count; i++) {
            s.Write(String.Format("<{0:X}>",UlongParams[i]));
        }
        s.Write("]");
        
        // serialize member SemiColonSeparatedStringParams
        var SemiColonSeparatedStringParams_isNotNull = (SemiColonSeparatedStringParams != null) ? 1 : 0;
        s.Write(String.Format("<{0:X}>",SemiColonSeparatedStringParams_isNotNull));
        if(SemiColonSeparatedStringParams_isNotNull != 0) {
            // A double quote would end the quoted text early on reading, so a string that contains
            // one throws instead of being written.
            if(SemiColonSeparatedStringParams.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=SemiColonSeparatedStringParams val=" + SemiColonSeparatedStringParams);
            s.Write("<\"" + SemiColonSeparatedStringParams + "\">");
        }
        
        s.Write(">");
    }
    
    public bool Deserialize(StreamReader s, char containerEndChar) {
        var tmpArray = new char[2];
                                    
        // read opening '<'
        s.Read(tmpArray,0,1);
        // when the method is invoked on a potentially empty stream (i.e. after the last assigned element), check for containerEndChar
        if (tmpArray[0] == containerEndChar) 
        {
            return false;
        }
        
        if(tmpArray[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }
                                                            
        // Elements are appended, not assigned, so reading into an instance whose list already has
        // items is refused before anything else is consumed.
        if(UlongParams.Count > 0) throw new FormatException("UlongParams is not empty");
        s.Read(tmpArray,0,1);
        if(tmpArray[0] != '[') {
            throw new FormatException("List serialization does not start with '['");
        }
        while(true) {
            var UlongParams_element_tmp = default(ulong);
            // The loop ends when this call returns false, which happens when it meets ']' as the
            // list's end marker instead of another '<'. Each element that it does read is
            // appended.
            var UlongParams_element_tmp_result =  BaseSerializable.DeserializeUlong(s, ']', out UlongParams_element_tmp);
            if(UlongParams_element_tmp_result) {
                UlongParams.Add(UlongParams_element_tmp);
            } else {
                break;
            }
        }
                                    
        // deserialize member SemiColonSeparatedStringParams
        int SemiColonSeparatedStringParams_isNotNull;
        // A flag of 0 means the string was null when written. No quoted field follows, and the
        // property keeps its prior value.
        BaseSerializable.DeserializeInt(s, '*', out SemiColonSeparatedStringParams_isNotNull);
        if(SemiColonSeparatedStringParams_isNotNull != 0) {
            SemiColonSeparatedStringParams = "";
            var SemiColonSeparatedStringParams_tmp = "";
            BaseSerializable.DeserializeString(s, '*', out SemiColonSeparatedStringParams_tmp);
            this.SemiColonSeparatedStringParams = SemiColonSeparatedStringParams_tmp;
        }
        
        // read closing '>'
        s.Read(tmpArray,0,1);
                                    
        if(tmpArray[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        
        return true;
    }
    
    public override void Deserialize(StreamReader s) {
        if(false == Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }
    
    public override int CompareTo(object o) {
        int result;
        PorterEndpointParamsTest_SR t = (PorterEndpointParamsTest_SR)o;

        // A shorter list sorts first: for counts 2 and 5 the result is -3. Elements are compared
        // in order only when the counts match.
        if(UlongParams.Count != t.UlongParams.Count) return UlongParams.Count - t.UlongParams.Count;
        for(int i=0; i<UlongParams.Count; i++) {
            result = UlongParams[i].CompareTo(t.UlongParams[i]); if(0 != result) return result;
        }
        bool a, b;
        // Null sorts after any string, including the empty string. String text is compared only
        // when both sides are present.
        a = SemiColonSeparatedStringParams == null; b = t.SemiColonSeparatedStringParams == null; result = a.CompareTo(b); if(0 != result) return result; if(false == a) {
        result = SemiColonSeparatedStringParams.CompareTo(t.SemiColonSeparatedStringParams); if(0 != result) return result; }

		return 0;
    }
    
    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(obj, null) || this.GetType() != obj.GetType()) {
            return false;
        }
        
        return 0 == this.CompareTo(obj);
    }
    
    /// <inheritdoc />
    public override int GetHashCode()
    {
        var result = 0;

        // List order does not affect this sum, but the list order does matter to CompareTo. That
        // is allowed, because equal objects still produce equal sums.
        foreach(var UlongParams_element in UlongParams) result += UlongParams_element.GetHashCode();
        result += (SemiColonSeparatedStringParams == null) ? 0 : SemiColonSeparatedStringParams.GetHashCode();

		return result;
    }
    
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        
        sb.Append("<");
        
        // compose member UlongParams
        sb.Append("UlongParams=");
        sb.Append("[");
        for(int i=0; i<UlongParams.Count; i++) {
            // Each element is printed in decimal and followed by a space, so {3, 255} shows as "[3
            // 255 ]".
            sb.Append(UlongParams[i] + " ");
        }
        sb.Append("]");
        sb.Append(" ");
        
        // compose member SemiColonSeparatedStringParams
        sb.Append("SemiColonSeparatedStringParams=");
        if(SemiColonSeparatedStringParams == null) {
            sb.Append("NA");
        } else {
            sb.Append(SemiColonSeparatedStringParams.ToString());
        }
        sb.Append(" ");
        
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <inheritdoc />
    public override void SetRandom(Random rand)
    {
        // Draws 0 to 999 new elements and appends them without clearing the list, so repeated
        // calls add to what is already there.
        var UlongParams_count = rand.Next(0, 1000);
        for(int i=0; i<UlongParams_count; i++) {
            var UlongParams_element = default(ulong); 
            UlongParams_element = NextUInt64(rand);
            UlongParams.Add(UlongParams_element);
        }
        var SemiColonSeparatedStringParams_isNotNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
        if(SemiColonSeparatedStringParams_isNotNull) {
            SemiColonSeparatedStringParams = "";
            // Whatever text RandomString returns is stored as it is; Serialize throws if that text
            // contains a double quote.
            SemiColonSeparatedStringParams = RandomString(rand);
        } else {
            SemiColonSeparatedStringParams = null;
        }
    }
} // class PorterEndpointParamsTest_SR
} // namespace ValriTro.Serialization
