/*
 * Carries the disk endpoint parameters: a data pool identifier, an optional base path, a required
 * path, an optional size hint and a count limit. It serializes them as one bracketed group, with
 * nested RepPath_SR text for the paths and bracketed hex for the numbers. Each optional member is
 * preceded by a 0 or 1 flag, and its value is written only when the flag is 1, so the text layout
 * varies with which members are present. Deserialize must consume the fields in exactly the order
 * Serialize writes them. CompareTo, GetHashCode, ToString and SetRandom follow that same member
 * order, and Equals is defined through CompareTo.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace ValriTro.Serialization {
public class PorterEndpointParamsMbpoDomDisk_SR : BaseSerializable {
    public ulong DataPoolIdentifier { get; protected set; }
    public RepPath_SR BasePath { get; protected set; }
    public RepPath_SR Path { get; protected set; }
    public ulong? RecommendedPoolObjectSizeHintBytes { get; protected set; }
    public ulong MaxOpenRepositoryObjects { get; protected set; }

    /// <summary>
    /// The size hint starts as a null ulong?, meaning no hint, and the count limit starts at 0.
    /// BasePath is null and Path is an empty path object.
    /// </summary>
    public PorterEndpointParamsMbpoDomDisk_SR() {
        DataPoolIdentifier = 0;
        BasePath = null;
        Path = new RepPath_SR();
        RecommendedPoolObjectSizeHintBytes = default(ulong?);
        MaxOpenRepositoryObjects = 0;
    }
    
    public PorterEndpointParamsMbpoDomDisk_SR(
        ulong dataPoolIdentifier, 
        RepPath_SR basePath, 
        RepPath_SR path, 
        ulong? recommendedPoolObjectSizeHintBytes, 
        ulong maxOpenRepositoryObjects) {
        DataPoolIdentifier = dataPoolIdentifier;
        BasePath = basePath;
        Path = path;
        RecommendedPoolObjectSizeHintBytes = recommendedPoolObjectSizeHintBytes;
        MaxOpenRepositoryObjects = maxOpenRepositoryObjects;
    }
    /// <summary>
    /// With pool id 1, no base path, a hint of 4096 and a limit of 16, the output is
    /// "&lt;&lt;1&gt;&lt;0&gt;" followed by the nested path text, then
    /// "&lt;1&gt;&lt;1000&gt;&lt;10&gt;&gt;".
    /// </summary>
    public override void Serialize(StreamWriter s) {
        s.Write("<");
        
        // serialize member DataPoolIdentifier
        s.Write(String.Format("<{0:X}>",DataPoolIdentifier));
        
        // serialize member BasePath
        var BasePath_isNotNull = (BasePath != null) ? 1 : 0;
        s.Write(String.Format("<{0:X}>",BasePath_isNotNull));
        if(BasePath_isNotNull != 0) {
            BasePath.Serialize(s);
        } 
        
        // serialize member Path
        Path.Serialize(s);
        
        // serialize member RecommendedPoolObjectSizeHintBytes
        var RecommendedPoolObjectSizeHintBytes_isNotNull = (RecommendedPoolObjectSizeHintBytes != null) ? 1 : 0;
        // The flag for the hint is written even when the hint is absent. A null hint therefore
        // appears as "<0>" with no value field after it.
        s.Write(String.Format("<{0:X}>",RecommendedPoolObjectSizeHintBytes_isNotNull));
        if(RecommendedPoolObjectSizeHintBytes_isNotNull != 0) {
            // Formatting a ulong? that has a value produces the same hex text as formatting the
            // plain ulong.
            s.Write(String.Format("<{0:X}>",RecommendedPoolObjectSizeHintBytes));
        } 
        
        // serialize member MaxOpenRepositoryObjects
        s.Write(String.Format("<{0:X}>",MaxOpenRepositoryObjects));
        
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
        // Reads the BasePath flag. A nonzero value means a nested RepPath_SR follows; on 0
        // BasePath is left as it was before the call.
        BaseSerializable.DeserializeInt(s, '*', out BasePath_isNotNull);
        if(BasePath_isNotNull != 0) {
            this.BasePath = new RepPath_SR();
            var BasePath_tmp = new RepPath_SR();
            BasePath_tmp.Deserialize(s, '*');
            this.BasePath = BasePath_tmp;
        }
                                                            
        // deserialize member Path
        var Path_tmp = new RepPath_SR();
        // Path has no flag and is always read as a nested object, because Serialize always writes
        // it.
        Path_tmp.Deserialize(s, '*');
        this.Path = Path_tmp;
                                    
        // deserialize member RecommendedPoolObjectSizeHintBytes
        int RecommendedPoolObjectSizeHintBytes_isNotNull;
        // Reads the presence flag for the hint. The value field is read only when this flag is
        // nonzero, which mirrors the write side.
        BaseSerializable.DeserializeInt(s, '*', out RecommendedPoolObjectSizeHintBytes_isNotNull);
        if(RecommendedPoolObjectSizeHintBytes_isNotNull != 0) {
            RecommendedPoolObjectSizeHintBytes = 0;
            var RecommendedPoolObjectSizeHintBytes_tmp = default(ulong);
            // The hint is read as a plain ulong into a temporary and then stored, which makes the
            // nullable property hold a value.
            BaseSerializable.DeserializeUlong(s, '*', out RecommendedPoolObjectSizeHintBytes_tmp);
            this.RecommendedPoolObjectSizeHintBytes = RecommendedPoolObjectSizeHintBytes_tmp;
        }
                                                            
        // deserialize member MaxOpenRepositoryObjects
        var MaxOpenRepositoryObjects_tmp = default(ulong);
        // The count limit is always present and is the last field before the closing bracket.
        BaseSerializable.DeserializeUlong(s, '*', out MaxOpenRepositoryObjects_tmp);                                                
        this.MaxOpenRepositoryObjects = MaxOpenRepositoryObjects_tmp;
        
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
        PorterEndpointParamsMbpoDomDisk_SR t = (PorterEndpointParamsMbpoDomDisk_SR)o;

        result = DataPoolIdentifier.CompareTo(t.DataPoolIdentifier); if(0 != result) return result;
        // A null BasePath sorts after a set one, because true.CompareTo(false) is 1. The nested
        // comparison runs only when both sides are set.
        a = BasePath == null; b = t.BasePath == null; result = a.CompareTo(b); if(0 != result) return result; if(false == a) {
        result = BasePath.CompareTo(t.BasePath); if(0 != result) return result; }
        result = Path.CompareTo(t.Path); if(0 != result) return result;
        // The same null-last rule applies to the hint. Value is read only when both hints are
        // present, because a and b are equal and false at that point. For example, hint 100
        // against hint 200 gives a negative result.
        a = RecommendedPoolObjectSizeHintBytes == null; b = t.RecommendedPoolObjectSizeHintBytes == null; result = a.CompareTo(b); if(0 != result) return result; if(false == a) {
        result = RecommendedPoolObjectSizeHintBytes.Value.CompareTo(t.RecommendedPoolObjectSizeHintBytes.Value); if(0 != result) return result; }
        result = MaxOpenRepositoryObjects.CompareTo(t.MaxOpenRepositoryObjects); if(0 != result) return result;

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
        result += (BasePath == null) ? 0 : BasePath.GetHashCode();
        result += Path.GetHashCode(); 
        // A null ulong? contributes 0 here, and the null BasePath case above does the same, so
        // hashes stay equal for objects that CompareTo calls equal.
        result += RecommendedPoolObjectSizeHintBytes.GetHashCode();
        result += MaxOpenRepositoryObjects.GetHashCode(); 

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
            sb.Append("NA");
        } else {
            sb.Append(BasePath.ToString());
        }
        sb.Append(" ");
        
        // compose member Path
        sb.Append("Path=");
        sb.Append(Path.ToString());
        sb.Append(" ");
        
        // compose member RecommendedPoolObjectSizeHintBytes
        sb.Append("RecommendedPoolObjectSizeHintBytes=");
        // An absent hint prints as NA. A present hint prints in decimal, unlike the hex text
        // Serialize writes: 4096 shows as 4096, not 1000.
        if(RecommendedPoolObjectSizeHintBytes == null) {
            sb.Append("NA");
        } else {
            sb.Append(RecommendedPoolObjectSizeHintBytes.ToString());
        }
        sb.Append(" ");
        
        // compose member MaxOpenRepositoryObjects
        sb.Append("MaxOpenRepositoryObjects=");
        sb.Append(MaxOpenRepositoryObjects.ToString());
        sb.Append(" ");
        
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <inheritdoc />
    public override void SetRandom(Random rand)
    {
        DataPoolIdentifier = NextUInt64(rand);
        // Each optional member is chosen present or absent by the parity of a separate random
        // draw, so all four combinations of the two optional members can occur.
        var BasePath_isNotNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
        if(BasePath_isNotNull) {
            BasePath = new RepPath_SR();
            BasePath.SetRandom(rand);
        } else {
            BasePath = null;
        }
        // Path is filled in place, so it must already be non-null.
        Path.SetRandom(rand);
        var RecommendedPoolObjectSizeHintBytes_isNotNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
        if(RecommendedPoolObjectSizeHintBytes_isNotNull) {
            RecommendedPoolObjectSizeHintBytes = 0;
            RecommendedPoolObjectSizeHintBytes = NextUInt64(rand);
        } else {
            RecommendedPoolObjectSizeHintBytes = default(ulong?);
        }
        // The limit takes any 64-bit value, with no range applied.
        MaxOpenRepositoryObjects = NextUInt64(rand);
    }
} // class PorterEndpointParamsMbpoDomDisk_SR
} // namespace ValriTro.Serialization
