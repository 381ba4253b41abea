/*
 * Carries a data pool identifier, an optional base path and a required path. It writes them in the
 * same bracketed hex format as the other parameter classes and hands each path to RepPath_SR's own
 * Serialize and Deserialize. The optional BasePath is written as a 0 or 1 flag, followed by the
 * path only when the flag is 1, so the reader knows whether a nested object follows. CompareTo,
 * GetHashCode, ToString and SetRandom walk the members in the same order and treat a null BasePath
 * as its own state. Path is never tested for null, so it must always be set.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace ValriTro.Serialization {
public class PorterEndpointParamsDomDisk_SR : BaseSerializable {
    public ulong DataPoolIdentifier { get; protected set; }
    public RepPath_SR BasePath { get; protected set; }
    public RepPath_SR Path { get; protected set; }

    /// <summary>
    /// BasePath starts null and Path starts as an empty RepPath_SR, so a default instance can be
    /// serialized as it is.
    /// </summary>
    public PorterEndpointParamsDomDisk_SR() {
        DataPoolIdentifier = 0;
        BasePath = null;
        Path = new RepPath_SR();
    }
    
    public PorterEndpointParamsDomDisk_SR(
        ulong dataPoolIdentifier, 
        RepPath_SR basePath, 
        RepPath_SR path) {
        DataPoolIdentifier = dataPoolIdentifier;
        BasePath = basePath;
        Path = path;
    }
    /// <summary>
    /// For pool id 255 with no base path, the output is "&lt;&lt;FF&gt;&lt;0&gt;", then the nested
    /// path's own bracketed text, then the closing '&gt;'.
    /// </summary>
    public override void Serialize(StreamWriter s) {
        s.Write("<");
        
        // serialize member DataPoolIdentifier
        s.Write(String.Format("<{0:X}>",DataPoolIdentifier));
        
        // serialize member BasePath
        var BasePath_isNotNull = (BasePath != null) ? 1 : 0;
        // The flag is written even for a null BasePath, so the stream always has a field at this
        // position.
        s.Write(String.Format("<{0:X}>",BasePath_isNotNull));
        if(BasePath_isNotNull != 0) {
            BasePath.Serialize(s);
        } 
        
        // serialize member Path
        Path.Serialize(s);
        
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
                                                            
        // deserialize member DataPoolIdentifier
        var DataPoolIdentifier_tmp = default(ulong);
        BaseSerializable.DeserializeUlong(s, '*', out DataPoolIdentifier_tmp);                                                
        this.DataPoolIdentifier = DataPoolIdentifier_tmp;
                                    
        // deserialize member BasePath
        int BasePath_isNotNull;
        // A nonzero flag means a nested RepPath_SR follows. On 0 nothing more is read for
        // BasePath, and the property keeps the value it had before the call.
        BaseSerializable.DeserializeInt(s, '*', out BasePath_isNotNull);
        if(BasePath_isNotNull != 0) {
            this.BasePath = new RepPath_SR();
            var BasePath_tmp = new RepPath_SR();
            BasePath_tmp.Deserialize(s, '*');
            this.BasePath = BasePath_tmp;
        }
                                                            
        // deserialize member Path
        var Path_tmp = new RepPath_SR();
        // The nested object reads its own brackets from the current stream position, so it must be
        // read exactly between the flag and the closing '>'.
        Path_tmp.Deserialize(s, '*');
        this.Path = Path_tmp;
        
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
        bool a, b;
        PorterEndpointParamsDomDisk_SR t = (PorterEndpointParamsDomDisk_SR)o;

        result = DataPoolIdentifier.CompareTo(t.DataPoolIdentifier); if(0 != result) return result;
        // A null BasePath sorts after a non-null one: with this side null and the other set,
        // true.CompareTo(false) gives 1. The nested comparison runs only when both sides are
        // non-null, because a and b are equal at that point.
        a = BasePath == null; b = t.BasePath == null; result = a.CompareTo(b); if(0 != result) return result; if(false == a) {
        result = BasePath.CompareTo(t.BasePath); if(0 != result) return result; }
        result = Path.CompareTo(t.Path); if(0 != result) return result;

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

        result += DataPoolIdentifier.GetHashCode(); 
        // A null BasePath adds 0, in step with CompareTo treating two nulls as equal.
        result += (BasePath == null) ? 0 : BasePath.GetHashCode();
        result += Path.GetHashCode(); 

		return result;
    }
    
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        
        sb.Append("<");
        
        // compose member DataPoolIdentifier
        sb.Append("DataPoolIdentifier=");
        sb.Append(DataPoolIdentifier.ToString());
        sb.Append(" ");
        
        // compose member BasePath
        sb.Append("BasePath=");
        if(BasePath == null) {
            // A null BasePath prints as NA, which keeps it apart from an empty path.
            sb.Append("NA");
        } else {
            sb.Append(BasePath.ToString());
        }
        sb.Append(" ");
        
        // compose member Path
        sb.Append("Path=");
        sb.Append(Path.ToString());
        sb.Append(" ");
        
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <inheritdoc />
    public override void SetRandom(Random rand)
    {
        DataPoolIdentifier = NextUInt64(rand);
        // BasePath becomes null or a random path depending on the parity of a random integer, so
        // each state occurs about half the time.
        var BasePath_isNotNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
        if(BasePath_isNotNull) {
            BasePath = new RepPath_SR();
            BasePath.SetRandom(rand);
        } else {
            BasePath = null;
        }
        // Path is filled in place rather than replaced, so it must already be non-null.
        Path.SetRandom(rand);
    }
} // class PorterEndpointParamsDomDisk_SR
} // namespace ValriTro.Serialization
