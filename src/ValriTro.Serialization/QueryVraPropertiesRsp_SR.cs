/*
 * Carries a platform value plus four 64-bit fields and four string fields, and converts them to
 * and from the shared bracketed text form. Serialize writes the platform as its integer value,
 * then the four numbers in hex, then the four strings in quotes. Deserialize reads them back in
 * exactly that order. CompareTo, Equals and GetHashCode all walk the same nine fields, and
 * SetRandom fills each of them with random data.
 */
using Ex = System.Exception;  
using Sw = System.IO.StreamWriter;  
using Sr = System.IO.StreamReader;
using String = System.String;
using Object = System.Object;
using UInt64 = System.UInt64;

namespace ValriTro.Serialization {
  /// <summary>
  /// Every property has a protected setter, so code outside this class and its derived classes
  /// changes an instance only through Deserialize or SetRandom.
  /// </summary>
  public class QueryVraPropertiesRsp_SR : BaseSerializable {
    public VraPlatform_SR Platform { get; protected set; }
    public UInt64 ReservedUlong1 { get; protected set; }
    public UInt64 ReservedUlong2 { get; protected set; }
    public UInt64 ReservedUlong3 { get; protected set; }
    public UInt64 ReservedUlong4 { get; protected set; }
    public String ReservedString1 { get; protected set; }
    public String ReservedString2 { get; protected set; }
    public String ReservedString3 { get; protected set; }
    public String ReservedString4 { get; protected set; }

    //************************************************************************

    public QueryVraPropertiesRsp_SR() {
      // HYPERVISOR is the platform a new instance starts with before any Deserialize or SetRandom
      // call.
      Platform = VraPlatform_SR.HYPERVISOR;
      ReservedUlong1 = 0;
      ReservedUlong2 = 0;
      ReservedUlong3 = 0;
      ReservedUlong4 = 0;
      ReservedString1 = "";
      ReservedString2 = "";
      ReservedString3 = "";
      ReservedString4 = "";
    }
    
    //************************************************************************

    public QueryVraPropertiesRsp_SR(VraPlatform_SR platform,UInt64 reservedUlong1,UInt64 reservedUlong2,UInt64 reservedUlong3,UInt64 reservedUlong4,String reservedString1,String reservedString2,String reservedString3,String reservedString4) {
      Platform = platform;
      ReservedUlong1 = reservedUlong1;
      ReservedUlong2 = reservedUlong2;
      ReservedUlong3 = reservedUlong3;
      ReservedUlong4 = reservedUlong4;
      ReservedString1 = reservedString1;
      ReservedString2 = reservedString2;
      ReservedString3 = reservedString3;
      ReservedString4 = reservedString4;
    }
    
    //************************************************************************

    public override void Serialize(Sw s) {
      s.Write("<");
      // The enum is cast to int before formatting, so the wire holds its numeric value in hex; an
      // underlying value of 10 is written as <A>.
      s.Write(String.Format("<{0:X}>",(int)Platform));
      s.Write(String.Format("<{0:X}>",ReservedUlong1));
      s.Write(String.Format("<{0:X}>",ReservedUlong2));
      s.Write(String.Format("<{0:X}>",ReservedUlong3));
      s.Write(String.Format("<{0:X}>",ReservedUlong4));
      // Each string is checked just before it is written. A double quote in ReservedString3
      // therefore throws after the platform, all four numbers and the first two strings are
      // already in the stream.
      if (ReservedString1.Contains("\"")) throw new Ex("serializer cannot serialize strings with double quotes (\") member name=ReservedString1 val="+ ReservedString1);
      s.Write("<\""+ ReservedString1 +"\">");
      if (ReservedString2.Contains("\"")) throw new Ex("serializer cannot serialize strings with double quotes (\") member name=ReservedString2 val="+ ReservedString2);
      s.Write("<\""+ ReservedString2 +"\">");
      if (ReservedString3.Contains("\"")) throw new Ex("serializer cannot serialize strings with double quotes (\") member name=ReservedString3 val="+ ReservedString3);
      s.Write("<\""+ ReservedString3 +"\">");
      if (ReservedString4.Contains("\"")) throw new Ex("serializer cannot serialize strings with double quotes (\") member name=ReservedString4 val="+ ReservedString4);
      s.Write("<\""+ ReservedString4 +"\">");
      s.Write(">");
    }
    
    //------------------------------------------------------------------------

    public bool Deserialize(Sr s, char containerEndChar) {
      char[] cc = new char[2] ;
      s.Read(cc, 0, 1);

      if (cc[0] == containerEndChar) return false;
      if (cc[0] != '<') throw new System.FormatException("class serialization does not start with '<'");


      VraPlatform_SR platform = VraPlatform_SR.HYPERVISOR;
      // The platform is read first and the eight reserved fields follow in Serialize's order. The
      // groups carry no names, so any reordering assigns values to the wrong fields.
      BaseSerializable.DeserializeEnum<VraPlatform_SR>(s, '*', out platform);
      Platform = platform;
      UInt64 reservedUlong1 = 0;
      BaseSerializable.DeserializeUlong(s, '*', out reservedUlong1);
      ReservedUlong1 = reservedUlong1;
      UInt64 reservedUlong2 = 0;
      BaseSerializable.DeserializeUlong(s, '*', out reservedUlong2);
      ReservedUlong2 = reservedUlong2;
      UInt64 reservedUlong3 = 0;
      BaseSerializable.DeserializeUlong(s, '*', out reservedUlong3);
      ReservedUlong3 = reservedUlong3;
      UInt64 reservedUlong4 = 0;
      BaseSerializable.DeserializeUlong(s, '*', out reservedUlong4);
      ReservedUlong4 = reservedUlong4;
      String reservedString1 = "";
      BaseSerializable.DeserializeString(s, '*', out reservedString1);
      ReservedString1 = reservedString1;
      String reservedString2 = "";
      BaseSerializable.DeserializeString(s, '*', out reservedString2);
      ReservedString2 = reservedString2;
      String reservedString3 = "";
      BaseSerializable.DeserializeString(s, '*', out reservedString3);
      ReservedString3 = reservedString3;
      String reservedString4 = "";
      BaseSerializable.DeserializeString(s, '*', out reservedString4);
      ReservedString4 = reservedString4;
      // After the fourth string the next character must be the closing '>', so a stream holding
      // more groups than this type writes is rejected.
      s.Read(cc, 0, 1);
      if (cc[0] != '>') throw new System.FormatException("class serialization does not end with '>'");

      return true;
    }
    
    //========================================================================

    public override void Deserialize(Sr s) {
      if (!Deserialize(s, '*')) throw new System.FormatException("main class deserialization failed");
    }
    
    //************************************************************************

    public override int CompareTo(object o) {
      QueryVraPropertiesRsp_SR s = (QueryVraPropertiesRsp_SR)o;
      int x;

      // Enum CompareTo compares underlying numeric values, so platforms sort by their integer
      // value rather than by name.
      x = Platform.CompareTo(s.Platform);
      if(x != 0) return x;
      x = ReservedUlong1.CompareTo(s.ReservedUlong1);
      if(x != 0) return x;
      x = ReservedUlong2.CompareTo(s.ReservedUlong2);
      if(x != 0) return x;
      x = ReservedUlong3.CompareTo(s.ReservedUlong3);
      if(x != 0) return x;
      x = ReservedUlong4.CompareTo(s.ReservedUlong4);
      if(x != 0) return x;
      x = ReservedString1.CompareTo(s.ReservedString1);
      if(x != 0) return x;
      x = ReservedString2.CompareTo(s.ReservedString2);
      if(x != 0) return x;
      x = ReservedString3.CompareTo(s.ReservedString3);
      if(x != 0) return x;
      x = ReservedString4.CompareTo(s.ReservedString4);
      if(x != 0) return x;
      return 0 ;
    }
    
    //------------------------------------------------------------------------

    public override bool Equals(Object obj) {
      // Equality requires the same runtime type and a zero result from CompareTo over all nine
      // fields.
      if (obj == null || GetType() != obj.GetType()) return false;
      return CompareTo(obj) == 0;
    }
    
    //------------------------------------------------------------------------

    public override int GetHashCode() {
      int hashCode = 0;
      hashCode += Platform.GetHashCode();
      hashCode += ReservedUlong1.GetHashCode();
      hashCode += ReservedUlong2.GetHashCode();
      hashCode += ReservedUlong3.GetHashCode();
      hashCode += ReservedUlong4.GetHashCode();
      // A null reserved string, which the nine-argument constructor accepts without a check, makes
      // GetHashCode throw here; Serialize and ToString fail on it as well.
      hashCode += ReservedString1.GetHashCode();
      hashCode += ReservedString2.GetHashCode();
      hashCode += ReservedString3.GetHashCode();
      hashCode += ReservedString4.GetHashCode();
      return hashCode;
    }
    
    //------------------------------------------------------------------------

    public override String ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("<");
      sb.Append("Platform=");
      // Enum ToString gives the member name, or the bare number when the value matches no named
      // member.
      sb.Append(Platform.ToString());
      sb.Append(" ");
      sb.Append("ReservedUlong1=");
      sb.Append(ReservedUlong1.ToString());
      sb.Append(" ");
      sb.Append("ReservedUlong2=");
      sb.Append(ReservedUlong2.ToString());
      sb.Append(" ");
      sb.Append("ReservedUlong3=");
      sb.Append(ReservedUlong3.ToString());
      sb.Append(" ");
      sb.Append("ReservedUlong4=");
      sb.Append(ReservedUlong4.ToString());
      sb.Append(" ");
      sb.Append("ReservedString1=");
      sb.Append(ReservedString1.ToString());
      sb.Append(" ");
      sb.Append("ReservedString2=");
      sb.Append(ReservedString2.ToString());
      sb.Append(" ");
      sb.Append("ReservedString3=");
      sb.Append(ReservedString3.ToString());
      sb.Append(" ");
      sb.Append("ReservedString4=");
      sb.Append(ReservedString4.ToString());
      sb.Append(" ");
      sb.Append(">");
      return sb.ToString() ;
    }
    
    //========================================================================

    public override void SetRandom(System.Random rand) {
      // Any int from 0 to 99 is cast to the enum whether or not a named member has it, so random
      // platforms may print as plain numbers in ToString.
      Platform = (VraPlatform_SR)rand.Next(0, 100);
      ReservedUlong1 = NextUInt64(rand);
      ReservedUlong2 = NextUInt64(rand);
      ReservedUlong3 = NextUInt64(rand);
      ReservedUlong4 = NextUInt64(rand);
      ReservedString1 = RandomString(rand);
      ReservedString2 = RandomString(rand);
      ReservedString3 = RandomString(rand);
      ReservedString4 = RandomString(rand);
    }
    
  } // QueryVraPropertiesRsp_SR
}
