/*
 * Holds two unsigned 64-bit identifiers and writes them as one bracketed group of two hex fields.
 * The read side takes the fields back in the same order. Ordering compares the first identifier
 * and then the second, and equality and hashing are derived from the same two members.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace ValriTro.Serialization {
public class PorterEndpointParamsView_SR : BaseSerializable {
    public ulong MirrorId { get; protected set; }
    public ulong ViewIdentifierReserved { get; protected set; }

    /// <summary>
    /// Both identifiers default to 0, so a default instance serializes as
    /// "&lt;&lt;0&gt;&lt;0&gt;&gt;".
    /// </summary>
    public PorterEndpointParamsView_SR() {
        MirrorId = 0;
        ViewIdentifierReserved = 0;
    }
    
    public PorterEndpointParamsView_SR(
        ulong mirrorId, 
        ulong viewIdentifierReserved) {
        MirrorId = mirrorId;
        ViewIdentifierReserved = viewIdentifierReserved;
    }
    /// <summary>
    /// Writes MirrorId before ViewIdentifierReserved. For values 16 and 1 the output is
    /// "&lt;&lt;10&gt;&lt;1&gt;&gt;".
    /// </summary>
    public override void Serialize(StreamWriter s) {
        s.Write("<");
        
        // serialize member MirrorId
        s.Write(String.Format("<{0:X}>",MirrorId));
        
        // serialize member ViewIdentifierReserved
        s.Write(String.Format("<{0:X}>",ViewIdentifierReserved));
        
        s.Write(">");
    }
    
    /// <summary>
    /// A first character equal to containerEndChar returns false after consuming only that
    /// character. Any first character other than '&lt;' throws. The two fields must then appear in
    /// the same order Serialize writes them.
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
                                                            
        // deserialize member MirrorId
        var MirrorId_tmp = default(ulong);
        // '*' is used as each member's end marker; Serialize never writes it.
        BaseSerializable.DeserializeUlong(s, '*', out MirrorId_tmp);                                                
        this.MirrorId = MirrorId_tmp;
                                                            
        // deserialize member ViewIdentifierReserved
        var ViewIdentifierReserved_tmp = default(ulong);
        BaseSerializable.DeserializeUlong(s, '*', out ViewIdentifierReserved_tmp);                                                
        this.ViewIdentifierReserved = ViewIdentifierReserved_tmp;
        
        // read closing '>'
        s.Read(tmpArray,0,1);
                                    
        if(tmpArray[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        
        return true;
    }
    
    /// <summary>
    /// Top-level entry point: a false result from the inner reader becomes a FormatException.
    /// </summary>
    public override void Deserialize(StreamReader s) {
        if(false == Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }
    
    public override int CompareTo(object o) {
        int result;
        PorterEndpointParamsView_SR t = (PorterEndpointParamsView_SR)o;

        // Sorts by MirrorId and uses ViewIdentifierReserved only to break ties, so (1, 9) sorts
        // before (2, 0).
        result = MirrorId.CompareTo(t.MirrorId); if(0 != result) return result;
        result = ViewIdentifierReserved.CompareTo(t.ViewIdentifierReserved); if(0 != result) return result;

		return 0;
    }
    
    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        // Only objects of exactly this runtime type can be equal.
        if (ReferenceEquals(obj, null) || this.GetType() != obj.GetType()) {
            return false;
        }
        
        return 0 == this.CompareTo(obj);
    }
    
    /// <inheritdoc />
    public override int GetHashCode()
    {
        var result = 0;

        // The hash is the sum of the two member hashes. Swapped pairs such as (1, 2) and (2, 1)
        // can collide, which is allowed because they do not compare equal.
        result += MirrorId.GetHashCode(); 
        result += ViewIdentifierReserved.GetHashCode(); 

		return result;
    }
    
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        
        sb.Append("<");
        
        // compose member MirrorId
        sb.Append("MirrorId=");
        sb.Append(MirrorId.ToString());
        sb.Append(" ");
        
        // compose member ViewIdentifierReserved
        sb.Append("ViewIdentifierReserved=");
        sb.Append(ViewIdentifierReserved.ToString());
        sb.Append(" ");
        
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <inheritdoc />
    public override void SetRandom(Random rand)
    {
        // Both identifiers take any 64-bit value.
        MirrorId = NextUInt64(rand);
        ViewIdentifierReserved = NextUInt64(rand);
    }
} // class PorterEndpointParamsView_SR
} // namespace ValriTro.Serialization
