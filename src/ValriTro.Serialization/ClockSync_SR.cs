/*
 * Holds a single 64-bit sync id, writes it as <<HEX>> and reads it back with the same framing, and
 * orders, compares and hashes instances by that id alone.
 */
using Sw = System.IO.StreamWriter;  
using Sr = System.IO.StreamReader;
using String = System.String;
using Object = System.Object;
using UInt64 = System.UInt64;

namespace ValriTro.Serialization {
  public class ClockSync_SR : BaseSerializable {
    public UInt64 ClockSyncId { get; protected set; }

    //************************************************************************

    public ClockSync_SR() {
      ClockSyncId = 0;
    }
    
    //************************************************************************

    public ClockSync_SR(UInt64 clockSyncId) {
      ClockSyncId = clockSyncId;
    }
    
    //************************************************************************

    public override void Serialize(Sw s) {
      s.Write("<");
      s.Write(String.Format("<{0:X}>",ClockSyncId));
      s.Write(">");
    }
    
    //------------------------------------------------------------------------

    public bool Deserialize(Sr s, char containerEndChar) {
      char[] cc = new char[2] ;
      // Only the first slot of the buffer is used. At end of stream Read returns 0 and leaves '\0'
      // in place, which fails the '<' check unless '\0' is the end character.
      s.Read(cc, 0, 1);

      if (cc[0] == containerEndChar) return false;
      if (cc[0] != '<') throw new System.FormatException("class serialization does not start with '<'");


      UInt64 clockSyncId = 0;
      BaseSerializable.DeserializeUlong(s, '*', out clockSyncId);
      ClockSyncId = clockSyncId;
      s.Read(cc, 0, 1);
      // Anything other than '>' right after the id group is rejected as a format error.
      if (cc[0] != '>') throw new System.FormatException("class serialization does not end with '>'");

      return true;
    }
    
    //========================================================================

    public override void Deserialize(Sr s) {
      // The top-level form passes '*' as the end character, so a stream that opens with '*' counts
      // as a missing object and throws.
      if (!Deserialize(s, '*')) throw new System.FormatException("main class deserialization failed");
    }
    
    //************************************************************************

    public override int CompareTo(object o) {
      ClockSync_SR s = (ClockSync_SR)o;
      int x;

      x = ClockSyncId.CompareTo(s.ClockSyncId);
      if(x != 0) return x;
      return 0 ;
    }
    
    //------------------------------------------------------------------------

    public override bool Equals(Object obj) {
      // Checking the exact runtime type first keeps CompareTo's cast from throwing. It also means
      // an instance of a derived type is never equal to this one.
      if (obj == null || GetType() != obj.GetType()) return false;
      return CompareTo(obj) == 0;
    }
    
    //------------------------------------------------------------------------

    public override int GetHashCode() {
      // The hash is just the id's hash, so it agrees with Equals, which also looks only at the id.
      int hashCode = 0;
      hashCode += ClockSyncId.GetHashCode();
      return hashCode;
    }
    
    //------------------------------------------------------------------------

    public override String ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("<");
      sb.Append("ClockSyncId=");
      sb.Append(ClockSyncId.ToString());
      sb.Append(" ");
      sb.Append(">");
      return sb.ToString() ;
    }
    
    //========================================================================

    public override void SetRandom(System.Random rand) {
      ClockSyncId = NextUInt64(rand);
    }
    
  } // ClockSync_SR
}
