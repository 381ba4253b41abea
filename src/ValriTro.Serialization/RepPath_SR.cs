/*
 * Names a location as a repository identifier plus a string of path segments, and writes it as one
 * hex field followed by the text in double quotes. The endpoint parameter classes embed this type
 * for their paths and call its Serialize and Deserialize in their own member order. The segment
 * string must be non-null for Serialize, CompareTo, GetHashCode and ToString, and the default
 * constructor sets it to "" to meet that.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace ValriTro.Serialization {
public class RepPath_SR : BaseSerializable {
    public ulong RepositoryId { get; protected set; }
    public string SlashSeparatedPathSegments { get; protected set; }

    /// <summary>
    /// An empty segment string keeps every method usable on a default instance, which serializes as
    /// "&lt;&lt;0&gt;&lt;""&gt;&gt;".
    /// </summary>
    public RepPath_SR() {
        RepositoryId = 0;
        SlashSeparatedPathSegments = "";
    }
    
    public RepPath_SR(
        ulong repositoryId, 
        string slashSeparatedPathSegments) {
        RepositoryId = repositoryId;
        SlashSeparatedPathSegments = slashSeparatedPathSegments;
    }
    /// <summary>
    /// For repository 10 and segments "a/b", the output is "&lt;&lt;A&gt;&lt;"a/b"&gt;&gt;".
    /// </summary>
    public override void Serialize(StreamWriter s) {
        s.Write("<");
        
        // serialize member RepositoryId
        s.Write(String.Format("<{0:X}>",RepositoryId));
        
        // serialize member SlashSeparatedPathSegments
        if(SlashSeparatedPathSegments.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=SlashSeparatedPathSegments val=" + SlashSeparatedPathSegments);
        s.Write("<\"" + SlashSeparatedPathSegments + "\">");
        
        s.Write(">");
    }
    
    /// <summary>
    /// Returns false after consuming one character when that character is containerEndChar.
    /// Otherwise it reads '&lt;', the hex identifier, the quoted text and '&gt;' in that order, and
    /// throws if either bracket is wrong.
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
                                                            
        // deserialize member RepositoryId
        var RepositoryId_tmp = default(ulong);
        BaseSerializable.DeserializeUlong(s, '*', out RepositoryId_tmp);                                                
        this.RepositoryId = RepositoryId_tmp;
                                    
        // deserialize member SlashSeparatedPathSegments
        var SlashSeparatedPathSegments_tmp = "";
        // The quoted text is read by DeserializeString, again with '*' as the end marker.
        BaseSerializable.DeserializeString(s, '*', out SlashSeparatedPathSegments_tmp);
        this.SlashSeparatedPathSegments = SlashSeparatedPathSegments_tmp;
        
        // read closing '>'
        s.Read(tmpArray,0,1);
                                    
        if(tmpArray[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        
        return true;
    }
    
    public override void Deserialize(StreamReader s) {
        // '*' never starts valid output, so a stream that begins with it fails here with a
        // FormatException.
        if(false == Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }
    
    public override int CompareTo(object o) {
        int result;
        RepPath_SR t = (RepPath_SR)o;

        // Sorts by repository first. The segment text is compared only on a tie, using
        // string.CompareTo, which is culture-sensitive rather than ordinal.
        result = RepositoryId.CompareTo(t.RepositoryId); if(0 != result) return result;
        result = SlashSeparatedPathSegments.CompareTo(t.SlashSeparatedPathSegments); if(0 != result) return result;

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

        result += RepositoryId.GetHashCode(); 
        // GetHashCode reads SlashSeparatedPathSegments directly, with no null check.
        result += SlashSeparatedPathSegments.GetHashCode(); 

		return result;
    }
    
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        
        sb.Append("<");
        
        // compose member RepositoryId
        sb.Append("RepositoryId=");
        sb.Append(RepositoryId.ToString());
        sb.Append(" ");
        
        // compose member SlashSeparatedPathSegments
        sb.Append("SlashSeparatedPathSegments=");
        // The text is printed without quotes and the identifier in decimal, so ToString output
        // cannot be fed back to Deserialize.
        sb.Append(SlashSeparatedPathSegments.ToString());
        sb.Append(" ");
        
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <inheritdoc />
    public override void SetRandom(Random rand)
    {
        RepositoryId = NextUInt64(rand);
        // RandomString supplies the segments; Serialize throws if that text contains a double
        // quote.
        SlashSeparatedPathSegments = RandomString(rand);
    }
} // class RepPath_SR
} // namespace ValriTro.Serialization
