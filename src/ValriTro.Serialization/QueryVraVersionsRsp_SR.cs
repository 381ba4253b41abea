/*
 * Bundles three 64-bit version numbers with a nested IxdavanVersion_SR and converts them to and
 * from the shared bracketed text form. The nested version is written inline, with its own
 * brackets, between the numbers and the closing '>'. Deserialize mirrors that order and builds a
 * fresh nested instance. CompareTo and the other members delegate to the nested object for its
 * part, and SetRandom randomizes the nested object in place.
 */
using Sw = System.IO.StreamWriter;  
using Sr = System.IO.StreamReader;
using String = System.String;
using Object = System.Object;
using Int64 = System.Int64;

namespace ValriTro.Serialization {
  public class QueryVraVersionsRsp_SR : BaseSerializable {
    public Int64 DrvVersion { get; protected set; }
    public Int64 VraBinVersion { get; protected set; }
    public Int64 ImageVersion { get; protected set; }
    public IxdavanVersion_SR IxdavanVersion { get; protected set; }

    //************************************************************************

    public QueryVraVersionsRsp_SR() {
      DrvVersion = 0;
      VraBinVersion = 0;
      ImageVersion = 0;
      // The parameterless constructor creates its own nested version, so Serialize, CompareTo and
      // GetHashCode have an object to call.
      IxdavanVersion = new IxdavanVersion_SR();
    }
    
    //************************************************************************

    public QueryVraVersionsRsp_SR(Int64 drvVersion,Int64 vraBinVersion,Int64 imageVersion,IxdavanVersion_SR ixdavanVersion) {
      DrvVersion = drvVersion;
      VraBinVersion = vraBinVersion;
      ImageVersion = imageVersion;
      // The nested version is stored by reference, not copied, so a later SetRandom on this object
      // also changes the instance the caller passed in. A null here makes Serialize, CompareTo,
      // GetHashCode and ToString throw.
      IxdavanVersion = ixdavanVersion;
    }
    
    //************************************************************************

    public override void Serialize(Sw s) {
      s.Write("<");
      // Int64 values print in 64-bit two's complement hex, so -1 is written as <FFFFFFFFFFFFFFFF>.
      s.Write(String.Format("<{0:X}>",DrvVersion));
      s.Write(String.Format("<{0:X}>",VraBinVersion));
      s.Write(String.Format("<{0:X}>",ImageVersion));
      // The nested object writes its own outer brackets. Versions 16, 2 and 10 with 1.2.3, branch
      // dev, build 4 therefore serialize as <<10><2><A><<1><2><3><"dev"><4>>>.
      IxdavanVersion.Serialize(s);
      s.Write(">");
    }
    
    //------------------------------------------------------------------------

    public bool Deserialize(Sr s, char containerEndChar) {
      char[] cc = new char[2] ;
      s.Read(cc, 0, 1);

      if (cc[0] == containerEndChar) return false;
      if (cc[0] != '<') throw new System.FormatException("class serialization does not start with '<'");


      Int64 drvVersion = 0;
      BaseSerializable.DeserializeLong(s, '*', out drvVersion);
      DrvVersion = drvVersion;
      Int64 vraBinVersion = 0;
      BaseSerializable.DeserializeLong(s, '*', out vraBinVersion);
      VraBinVersion = vraBinVersion;
      Int64 imageVersion = 0;
      BaseSerializable.DeserializeLong(s, '*', out imageVersion);
      ImageVersion = imageVersion;
      // A new nested instance is read each time, and it is assigned only after its Deserialize
      // call returns. A format error inside it therefore leaves the previous nested object in
      // place.
      IxdavanVersion_SR ixdavanVersion = new IxdavanVersion_SR();
      ixdavanVersion.Deserialize(s, '*');
      IxdavanVersion = ixdavanVersion;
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
      QueryVraVersionsRsp_SR s = (QueryVraVersionsRsp_SR)o;
      int x;

      x = DrvVersion.CompareTo(s.DrvVersion);
      if(x != 0) return x;
      x = VraBinVersion.CompareTo(s.VraBinVersion);
      if(x != 0) return x;
      x = ImageVersion.CompareTo(s.ImageVersion);
      if(x != 0) return x;
      // The nested comparison runs only when all three numbers tie, and it follows
      // IxdavanVersion_SR's own field order.
      x = IxdavanVersion.CompareTo(s.IxdavanVersion);
      if(x != 0) return x;
      return 0 ;
    }
    
    //------------------------------------------------------------------------

    public override bool Equals(Object obj) {
      if (obj == null || GetType() != obj.GetType()) return false;
      return CompareTo(obj) == 0;
    }
    
    //------------------------------------------------------------------------

    public override int GetHashCode() {
      int hashCode = 0;
      hashCode += DrvVersion.GetHashCode();
      hashCode += VraBinVersion.GetHashCode();
      hashCode += ImageVersion.GetHashCode();
      hashCode += IxdavanVersion.GetHashCode();
      return hashCode;
    }
    
    //------------------------------------------------------------------------

    public override String ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("<");
      sb.Append("DrvVersion=");
      sb.Append(DrvVersion.ToString());
      sb.Append(" ");
      sb.Append("VraBinVersion=");
      sb.Append(VraBinVersion.ToString());
      sb.Append(" ");
      sb.Append("ImageVersion=");
      sb.Append(ImageVersion.ToString());
      sb.Append(" ");
      sb.Append("IxdavanVersion=");
      sb.Append(IxdavanVersion.ToString());
      sb.Append(" ");
      sb.Append(">");
      return sb.ToString() ;
    }
    
    //========================================================================

    public override void SetRandom(System.Random rand) {
      DrvVersion = NextInt64(rand);
      VraBinVersion = NextInt64(rand);
      ImageVersion = NextInt64(rand);
      // The nested object stays the same instance and only its fields are randomized, through its
      // own SetRandom.
      IxdavanVersion.SetRandom(rand);
    }
    
  } // QueryVraVersionsRsp_SR
}
