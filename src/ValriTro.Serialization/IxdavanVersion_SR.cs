/*
 * Describes a version as major, minor, update, a branch string and build. It writes and reads that
 * version in the shared bracketed form, with the branch as a quoted group between the update and
 * the build. CompareTo orders versions field by field in that same sequence, and Equals and
 * GetHashCode use the same five fields.
 */
using Ex = System.Exception;  
using Sw = System.IO.StreamWriter;  
using Sr = System.IO.StreamReader;
using String = System.String;
using Object = System.Object;

namespace ValriTro.Serialization {
  public class IxdavanVersion_SR : BaseSerializable {
    public int    Major { get; protected set; }
    public int    Minor { get; protected set; }
    public int    Update { get; protected set; }
    public String Branch { get; protected set; }
    public int    Build { get; protected set; }

    //************************************************************************

    public IxdavanVersion_SR() {
      Major = 0;
      Minor = 0;
      Update = 0;
      Branch = "";
      Build = 0;
    }
    
    //************************************************************************

    public IxdavanVersion_SR(int major,int minor,int update,String branch,int build) {
      // A null branch is stored as is. It later makes Serialize, ToString, GetHashCode, and
      // CompareTo on this object throw NullReferenceException when they touch Branch.
      Major = major;
      Minor = minor;
      Update = update;
      Branch = branch;
      Build = build;
    }
    
    //************************************************************************

    public override void Serialize(Sw s) {
      s.Write("<");
      s.Write(String.Format("<{0:X}>",Major));
      s.Write(String.Format("<{0:X}>",Minor));
      s.Write(String.Format("<{0:X}>",Update));
      // Quotes are not escaped, so a branch containing a double quote is refused. The earlier
      // groups, e.g. <<1><2><3>, are already written when this throws.
      if (Branch.Contains("\"")) throw new Ex("serializer cannot serialize strings with double quotes (\") member name=Branch val="+ Branch);
      s.Write("<\""+ Branch +"\">");
      s.Write(String.Format("<{0:X}>",Build));
      s.Write(">");
    }
    
    //------------------------------------------------------------------------

    public bool Deserialize(Sr s, char containerEndChar) {
      char[] cc = new char[2] ;
      s.Read(cc, 0, 1);

      if (cc[0] == containerEndChar) return false;
      if (cc[0] != '<') throw new System.FormatException("class serialization does not start with '<'");


      int major = 0;
      BaseSerializable.DeserializeInt(s, '*', out major);
      Major = major;
      int minor = 0;
      BaseSerializable.DeserializeInt(s, '*', out minor);
      Minor = minor;
      int update = 0;
      BaseSerializable.DeserializeInt(s, '*', out update);
      Update = update;
      String branch = "";
      // The branch is read between the update and the build, mirroring the write order. Changing
      // either order without the other breaks round-tripping.
      BaseSerializable.DeserializeString(s, '*', out branch);
      Branch = branch;
      int build = 0;
      BaseSerializable.DeserializeInt(s, '*', out build);
      Build = build;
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
      IxdavanVersion_SR s = (IxdavanVersion_SR)o;
      int x;

      // Fields are compared most significant first, so 1.2.3 build 9 sorts before 1.3.0 build 0:
      // the minor number decides before the build is reached.
      x = Major.CompareTo(s.Major);
      if(x != 0) return x;
      x = Minor.CompareTo(s.Minor);
      if(x != 0) return x;
      x = Update.CompareTo(s.Update);
      if(x != 0) return x;
      // String.CompareTo uses the current culture, so branch ordering can depend on culture
      // settings. This only matters when the three numbers tie.
      x = Branch.CompareTo(s.Branch);
      if(x != 0) return x;
      x = Build.CompareTo(s.Build);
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
      hashCode += Major.GetHashCode();
      hashCode += Minor.GetHashCode();
      hashCode += Update.GetHashCode();
      hashCode += Branch.GetHashCode();
      hashCode += Build.GetHashCode();
      return hashCode;
    }
    
    //------------------------------------------------------------------------

    public override String ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("<");
      sb.Append("Major=");
      sb.Append(Major.ToString());
      sb.Append(" ");
      sb.Append("Minor=");
      sb.Append(Minor.ToString());
      sb.Append(" ");
      sb.Append("Update=");
      sb.Append(Update.ToString());
      sb.Append(" ");
      sb.Append("Branch=");
      // The branch appears unquoted here, so version 1.2.3, branch dev, build 4 shows as <Major=1
      // Minor=2 Update=3 Branch=dev Build=4 >.
      sb.Append(Branch.ToString());
      sb.Append(" ");
      sb.Append("Build=");
      sb.Append(Build.ToString());
      sb.Append(" ");
      sb.Append(">");
      return sb.ToString() ;
    }
    
    //========================================================================

    public override void SetRandom(System.Random rand) {
      // Each number is drawn from 0 to int.MaxValue minus 1, so random versions never carry
      // negative parts.
      Major = rand.Next(0, int.MaxValue);
      Minor = rand.Next(0, int.MaxValue);
      Update = rand.Next(0, int.MaxValue);
      Branch = RandomString(rand);
      Build = rand.Next(0, int.MaxValue);
    }
    
  } // IxdavanVersion_SR
}
