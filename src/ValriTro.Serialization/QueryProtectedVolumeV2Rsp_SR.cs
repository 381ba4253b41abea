/*
 * Wraps one VolumeStatusV2_SR as a response object for the BaseSerializable text format. Serialize
 * writes the nested status between '<' and '>', and Deserialize reads the same framing back.
 * Comparison, hashing, text output and random fill all defer to the nested status, so two
 * responses are equal exactly when their statuses compare equal.
 */
using System;

namespace ValriTro.Serialization
{

public class QueryProtectedVolumeV2Rsp_SR : BaseSerializable
{
    public VolumeStatusV2_SR VolumeStatus { get; protected set; }

    public QueryProtectedVolumeV2Rsp_SR()
    {
        VolumeStatus = new VolumeStatusV2_SR();
    }


    public QueryProtectedVolumeV2Rsp_SR(VolumeStatusV2_SR volumeStatus)
    {
        VolumeStatus = volumeStatus;
    }

    public override void Serialize( System.IO.StreamWriter s )
    {
        s.Write( "<" );
        
        VolumeStatus.Serialize(s);
        
        s.Write( ">" );
    }

    /// <summary>
    /// If the first character is containerEndChar, this returns false after reading only that one
    /// character, which lets an enclosing container's loop detect its end. Otherwise it expects
    /// '&lt;', then the nested status, then '&gt;'. A wrong bracket throws FormatException.
    /// </summary>
    public Boolean Deserialize( System.IO.StreamReader s, Char containerEndChar )
    {
        Char[] readChar = new Char[2];
        s.Read( readChar, 0, 1 );
        if ( readChar[0] == containerEndChar ) {
            return false;
        }

        if ( readChar[0] != '<' ) {
            throw new FormatException( "class serialization does not start with '<'" );
        }

        
        var VolumeStatus_0 = new VolumeStatusV2_SR();
        // The status is read into a fresh object and only then assigned, so VolumeStatus is
        // replaced rather than refilled in place.
        VolumeStatus_0.Deserialize(s, '*');
        VolumeStatus = VolumeStatus_0;

        s.Read( readChar, 0, 1 );
        if ( readChar[0] != '>' ) {
            throw new FormatException( "class serialization does not end with '>'" );
        }
        return true;
    }

    /// <summary>
    /// This is the top-level entry point, with '*' as the end character. A false result means the
    /// stream began with '*', and that becomes a FormatException.
    /// </summary>
    public override void Deserialize( System.IO.StreamReader s )
    {
        if ( !Deserialize( s, '*' ) ) {
            throw new FormatException( "main class deserialization failed" );
        }
    }

    public override Int32 CompareTo(Object o)
    {
        var myClass = (QueryProtectedVolumeV2Rsp_SR)o;
        var cmpDataRes = 0;
        
        cmpDataRes = VolumeStatus.CompareTo(myClass.VolumeStatus);
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }
        

        return 0;
    }

    public override Boolean Equals(Object obj)
    {
        if (obj == null || GetType() != obj.GetType()) {
            return false;
        }
        return CompareTo( obj ) == 0;
    }

    public override Int32 GetHashCode()
    {
        Int32 hash = 0;
        
        hash += VolumeStatus.GetHashCode();
        

        return hash;
    }

    public override String ToString()
    {
        var sb = new System.Text.StringBuilder();
        sb.Append("<");
        
        sb.Append("VolumeStatus=");
        sb.Append(VolumeStatus.ToString());
        sb.Append(" ");
        
        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(System.Random rand)
    {
        VolumeStatus.SetRandom(rand);
    }
}

} // end namespace
