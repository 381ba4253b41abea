/*
 * Holds a compression level and a compression algorithm and converts them to and from a bracketed
 * hexadecimal text form. Ordering, equality, hashing, a readable dump and random filling are built
 * on the same two members. Serialize and Deserialize must visit the members in the same order,
 * level then algorithm, because the text carries no field names. Equals is defined through
 * CompareTo and GetHashCode sums the member hashes, so a member added to one of these methods has
 * to be added to the others for equal objects to keep equal hashes.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace ValriTro.Serialization {
public class DssPorterCompressionInfo_SR : BaseSerializable {
    public uint CompressionLevel { get; protected set; }
    public CompressionAlgorithm_SR CompressionAlgorithm { get; protected set; }

    /// <summary>
    /// Defaults are level 0 and the NONE algorithm, which is also the value Deserialize starts from
    /// before it reads the algorithm.
    /// </summary>
    public DssPorterCompressionInfo_SR() {
        CompressionLevel = 0;
        CompressionAlgorithm = CompressionAlgorithm_SR.COMPRESSION_ALGORITHM__NONE;
    }
    
    public DssPorterCompressionInfo_SR(
        uint compressionLevel, 
        CompressionAlgorithm_SR compressionAlgorithm) {
        CompressionLevel = compressionLevel;
        CompressionAlgorithm = compressionAlgorithm;
    }
    /// <summary>
    /// Writes an outer pair of angle brackets around one bracketed hex field per member. For level
    /// 10 and an algorithm whose numeric value is 2, the output is "&lt;&lt;A&gt;&lt;2&gt;&gt;".
    /// The algorithm is written as its integer value, not its name.
    /// </summary>
    public override void Serialize(StreamWriter s) {
        s.Write("<");
        
        // serialize member CompressionLevel
        s.Write(String.Format("<{0:X}>",CompressionLevel));
        
        // serialize member CompressionAlgorithm
        s.Write(String.Format("<{0:X}>",(int)CompressionAlgorithm));
        
        s.Write(">");
    }
    
    /// <summary>
    /// Reads exactly one character for each bracket, so no whitespace may sit between fields. If
    /// that first character equals containerEndChar, the method returns false after consuming only
    /// that character, which lets a caller reading a run of these objects find the end. Any other
    /// first character except '&lt;' throws.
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
                                                            
        // deserialize member CompressionLevel
        var CompressionLevel_tmp = default(uint);
        // Members are read with '*' as their end marker, a character Serialize never writes.
        BaseSerializable.DeserializeUint(s, '*', out CompressionLevel_tmp);                                                
        this.CompressionLevel = CompressionLevel_tmp;
                                                            
        // deserialize member CompressionAlgorithm
        var CompressionAlgorithm_tmp = CompressionAlgorithm_SR.COMPRESSION_ALGORITHM__NONE;
        BaseSerializable.DeserializeEnum(s, '*', out CompressionAlgorithm_tmp);                                                
        this.CompressionAlgorithm = CompressionAlgorithm_tmp;
        
        // read closing '>'
        s.Read(tmpArray,0,1);
                                    
        if(tmpArray[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        
        return true;
    }
    
    /// <summary>
    /// Top-level entry point: a stream whose first character is '*' makes the inner call return
    /// false, and that is turned into a FormatException here.
    /// </summary>
    public override void Deserialize(StreamReader s) {
        if(false == Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }
    
    /// <summary>
    /// Orders by level first and by algorithm only on a tie. o must be a non-null instance of this
    /// class, or the cast or the member access throws.
    /// </summary>
    public override int CompareTo(object o) {
        int result;
        DssPorterCompressionInfo_SR t = (DssPorterCompressionInfo_SR)o;

        result = CompressionLevel.CompareTo(t.CompressionLevel); if(0 != result) return result;
        result = CompressionAlgorithm.CompareTo(t.CompressionAlgorithm); if(0 != result) return result;

		return 0;
    }
    
    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        // Requiring the exact same runtime type means a subclass instance never equals a base
        // instance, and it also keeps the cast in CompareTo from failing.
        if (ReferenceEquals(obj, null) || this.GetType() != obj.GetType()) {
            return false;
        }
        
        return 0 == this.CompareTo(obj);
    }
    
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Equal objects have equal members, so this sum of member hashes is equal for them too.
        var result = 0;

        result += CompressionLevel.GetHashCode(); 
        result += CompressionAlgorithm.GetHashCode();

		return result;
    }
    
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        
        sb.Append("<");
        
        // compose member CompressionLevel
        sb.Append("CompressionLevel=");
        sb.Append(CompressionLevel.ToString());
        sb.Append(" ");
        
        // compose member CompressionAlgorithm
        sb.Append("CompressionAlgorithm=");
        sb.Append(CompressionAlgorithm.ToString());
        sb.Append(" ");
        
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <inheritdoc />
    public override void SetRandom(Random rand)
    {
        CompressionLevel = NextUInt32(rand);
        // Draws an integer from 0 to 99 inclusive and casts it to the enum.
        CompressionAlgorithm = (CompressionAlgorithm_SR)rand.Next(0, 100);
    }
} // class DssPorterCompressionInfo_SR
} // namespace ValriTro.Serialization
