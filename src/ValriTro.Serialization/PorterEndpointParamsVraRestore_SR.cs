/*
 * Wraps a single restore identifier in the shared bracketed hex format, with ordering, equality
 * and hashing all based on that one value.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace ValriTro.Serialization {
public class PorterEndpointParamsVraRestore_SR : BaseSerializable {
    public ulong RestoreId { get; protected set; }

    /// <summary>
    /// The identifier defaults to 0, and a default instance serializes as "&lt;&lt;0&gt;&gt;".
    /// </summary>
    public PorterEndpointParamsVraRestore_SR() {
        RestoreId = 0;
    }
    
    public PorterEndpointParamsVraRestore_SR(
        ulong restoreId) {
        RestoreId = restoreId;
    }
    /// <summary>
    /// Writes the identifier as hex inside two pairs of brackets, so 300 becomes
    /// "&lt;&lt;12C&gt;&gt;".
    /// </summary>
    public override void Serialize(StreamWriter s) {
        s.Write("<");
        
        // serialize member RestoreId
        s.Write(String.Format("<{0:X}>",RestoreId));
        
        s.Write(">");
    }
    
    /// <summary>
    /// Returns false after reading one character when that character is containerEndChar. Otherwise
    /// it expects '&lt;', one hex field and '&gt;', and throws if either bracket is missing.
    /// </summary>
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
                                                            
        // deserialize member RestoreId
        var RestoreId_tmp = default(ulong);
        BaseSerializable.DeserializeUlong(s, '*', out RestoreId_tmp);                                                
        this.RestoreId = RestoreId_tmp;
        
        // read closing '>'
        s.Read(tmpArray,0,1);
                                    
        if(tmpArray[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        
        return true;
    }
    
    /// <summary>
    /// Uses '*' as the end marker, so a top-level stream that begins with '*' raises a
    /// FormatException instead of returning false.
    /// </summary>
    public override void Deserialize(StreamReader s) {
        if(false == Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }
    
    public override int CompareTo(object o) {
        int result;
        PorterEndpointParamsVraRestore_SR t = (PorterEndpointParamsVraRestore_SR)o;

        // The order is simply the numeric order of the identifier, and o must be a non-null
        // instance of this class.
        result = RestoreId.CompareTo(t.RestoreId); if(0 != result) return result;

		return 0;
    }
    
    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        // Equality requires the same runtime type and then delegates to CompareTo.
        if (ReferenceEquals(obj, null) || this.GetType() != obj.GetType()) {
            return false;
        }
        
        return 0 == this.CompareTo(obj);
    }
    
    /// <inheritdoc />
    public override int GetHashCode()
    {
        var result = 0;

        // The hash depends only on the identifier, the same value that CompareTo uses.
        result += RestoreId.GetHashCode(); 

		return result;
    }
    
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        
        sb.Append("<");
        
        // compose member RestoreId
        sb.Append("RestoreId=");
        sb.Append(RestoreId.ToString());
        sb.Append(" ");
        
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <inheritdoc />
    public override void SetRandom(Random rand)
    {
        // The identifier is filled with any 64-bit value.
        RestoreId = NextUInt64(rand);
    }
} // class PorterEndpointParamsVraRestore_SR
} // namespace ValriTro.Serialization
