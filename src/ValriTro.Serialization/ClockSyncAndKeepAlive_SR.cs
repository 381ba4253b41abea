/*
 * Holds a 64-bit sync id and a remote clock string, and converts them to and from a bracketed text
 * form. Serialize writes '<', one '<value>' group per field and then '>'. Deserialize reads the
 * same groups back in the same order through the BaseSerializable helpers. CompareTo orders by the
 * fields in turn, and Equals and GetHashCode use the same fields, so equal objects hash alike.
 */
using Ex = System.Exception;  
using Sw = System.IO.StreamWriter;  
using Sr = System.IO.StreamReader;
using String = System.String;
using Object = System.Object;
using UInt64 = System.UInt64;

namespace ValriTro.Serialization {
  public class ClockSyncAndKeepAlive_SR : BaseSerializable {
    public UInt64 ClockSyncId { get; protected set; }
    public String RemoteClock { get; protected set; }

    //************************************************************************

    public ClockSyncAndKeepAlive_SR() {
      ClockSyncId = 0;
      RemoteClock = "";
    }
    
    //************************************************************************

    public ClockSyncAndKeepAlive_SR(UInt64 clockSyncId,String remoteClock) {
      ClockSyncId = clockSyncId;
      RemoteClock = remoteClock;
    }
    
    //************************************************************************

    public override void Serialize(Sw s) {
      s.Write("<");
      // The id is written in uppercase hex with no prefix, so id 255 with clock 'abc' serializes
      // as <<FF><"abc">>.
      s.Write(String.Format("<{0:X}>",ClockSyncId));
      // The value is quoted without escaping, so an embedded double quote is refused. By the time
      // this throws, the outer '<' and the id are already in the stream.
      if (RemoteClock.Contains("\"")) throw new Ex("serializer cannot serialize strings with double quotes (\") member name=RemoteClock val="+ RemoteClock);
      s.Write("<\""+ RemoteClock +"\">");
      s.Write(">");
    }
    
    //------------------------------------------------------------------------

    public bool Deserialize(Sr s, char containerEndChar) {
      char[] cc = new char[2] ;
      s.Read(cc, 0, 1);

      // Finding the container end character instead of '<' means no object is here. That character
      // is consumed and the properties keep their previous values.
      if (cc[0] == containerEndChar) return false;
      if (cc[0] != '<') throw new System.FormatException("class serialization does not start with '<'");


      UInt64 clockSyncId = 0;
      // Fields must be read in the order Serialize writes them. Each property is set as soon as it
      // is read, so a failure while reading RemoteClock leaves ClockSyncId already replaced.
      BaseSerializable.DeserializeUlong(s, '*', out clockSyncId);
      ClockSyncId = clockSyncId;
      String remoteClock = "";
      BaseSerializable.DeserializeString(s, '*', out remoteClock);
      RemoteClock = remoteClock;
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
      // Ordering is by id first, and by the clock string only when the ids tie. An object of
      // another type makes the cast throw.
      ClockSyncAndKeepAlive_SR s = (ClockSyncAndKeepAlive_SR)o;
      int x;

      x = ClockSyncId.CompareTo(s.ClockSyncId);
      if(x != 0) return x;
      x = RemoteClock.CompareTo(s.RemoteClock);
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
      hashCode += ClockSyncId.GetHashCode();
      hashCode += RemoteClock.GetHashCode();
      return hashCode;
    }
    
    //------------------------------------------------------------------------

    public override String ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("<");
      sb.Append("ClockSyncId=");
      sb.Append(ClockSyncId.ToString());
      sb.Append(" ");
      sb.Append("RemoteClock=");
      sb.Append(RemoteClock.ToString());
      sb.Append(" ");
      sb.Append(">");
      return sb.ToString() ;
    }
    
    //========================================================================

    public override void SetRandom(System.Random rand) {
      ClockSyncId = NextUInt64(rand);
      RemoteClock = RandomString(rand);
    }
    
  } // ClockSyncAndKeepAlive_SR
}
