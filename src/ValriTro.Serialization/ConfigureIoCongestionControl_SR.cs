/*
 * Carries an enable flag and four integer settings and moves them through the shared bracketed
 * text form. Serialize writes each field as one uppercase-hex group inside an outer pair of angle
 * brackets, and Deserialize reads them back in the same fixed order. CompareTo orders by the flag
 * and then by each integer in declaration order, and Equals and GetHashCode build on those same
 * fields. SetRandom fills every field with random values.
 */
using Sw = System.IO.StreamWriter;  
using Sr = System.IO.StreamReader;
using String = System.String;
using Object = System.Object;

namespace ValriTro.Serialization {
  public class ConfigureIoCongestionControl_SR : BaseSerializable {
    public bool IsEnabled { get; protected set; }
    public int  BadIoLatencyMs { get; protected set; }
    public int  NumBadIosInPeriod { get; protected set; }
    public int  PeriodDurationMs { get; protected set; }
    public int  NumBadPeriodsForCongested { get; protected set; }

    //************************************************************************

    public ConfigureIoCongestionControl_SR() {
      IsEnabled = false;
      BadIoLatencyMs = 0;
      NumBadIosInPeriod = 0;
      PeriodDurationMs = 0;
      NumBadPeriodsForCongested = 0;
    }
    
    //************************************************************************

    public ConfigureIoCongestionControl_SR(bool isEnabled,int badIoLatencyMs,int numBadIosInPeriod,int periodDurationMs,int numBadPeriodsForCongested) {
      // The constructor applies no range checks, so zero or negative values are stored and
      // serialized exactly as given.
      IsEnabled = isEnabled;
      BadIoLatencyMs = badIoLatencyMs;
      NumBadIosInPeriod = numBadIosInPeriod;
      PeriodDurationMs = periodDurationMs;
      NumBadPeriodsForCongested = numBadPeriodsForCongested;
    }
    
    //************************************************************************

    public override void Serialize(Sw s) {
      s.Write("<");
      // The flag goes out as <1> or <0>, and DeserializeBool reads that same slot back.
      s.Write(String.Format("<{0:X}>",IsEnabled?1:0));
      // Negative ints print in two's complement hex with X, so -1 is written as <FFFFFFFF>.
      s.Write(String.Format("<{0:X}>",BadIoLatencyMs));
      s.Write(String.Format("<{0:X}>",NumBadIosInPeriod));
      s.Write(String.Format("<{0:X}>",PeriodDurationMs));
      s.Write(String.Format("<{0:X}>",NumBadPeriodsForCongested));
      s.Write(">");
    }
    
    //------------------------------------------------------------------------

    public bool Deserialize(Sr s, char containerEndChar) {
      char[] cc = new char[2] ;
      s.Read(cc, 0, 1);

      if (cc[0] == containerEndChar) return false;
      if (cc[0] != '<') throw new System.FormatException("class serialization does not start with '<'");


      bool isEnabled = false ;
      // The read order, one bool and then four ints in declaration order, must match Serialize
      // exactly, since the groups carry no field names.
      BaseSerializable.DeserializeBool(s, '*', out isEnabled);
      IsEnabled = isEnabled;
      int badIoLatencyMs = 0;
      BaseSerializable.DeserializeInt(s, '*', out badIoLatencyMs);
      BadIoLatencyMs = badIoLatencyMs;
      int numBadIosInPeriod = 0;
      BaseSerializable.DeserializeInt(s, '*', out numBadIosInPeriod);
      NumBadIosInPeriod = numBadIosInPeriod;
      int periodDurationMs = 0;
      BaseSerializable.DeserializeInt(s, '*', out periodDurationMs);
      PeriodDurationMs = periodDurationMs;
      int numBadPeriodsForCongested = 0;
      BaseSerializable.DeserializeInt(s, '*', out numBadPeriodsForCongested);
      NumBadPeriodsForCongested = numBadPeriodsForCongested;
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
      ConfigureIoCongestionControl_SR s = (ConfigureIoCongestionControl_SR)o;
      int x;

      // Bool ordering puts false before true, so a disabled configuration sorts ahead of every
      // enabled one whatever the other fields hold.
      x = IsEnabled.CompareTo(s.IsEnabled);
      if(x != 0) return x;
      x = BadIoLatencyMs.CompareTo(s.BadIoLatencyMs);
      if(x != 0) return x;
      x = NumBadIosInPeriod.CompareTo(s.NumBadIosInPeriod);
      if(x != 0) return x;
      x = PeriodDurationMs.CompareTo(s.PeriodDurationMs);
      if(x != 0) return x;
      x = NumBadPeriodsForCongested.CompareTo(s.NumBadPeriodsForCongested);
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
      // Summing field hashes keeps equal objects at equal hashes. Swapped values still collide,
      // though: latency 5 with count 7 sums the same as latency 7 with count 5.
      int hashCode = 0;
      hashCode += IsEnabled.GetHashCode();
      hashCode += BadIoLatencyMs.GetHashCode();
      hashCode += NumBadIosInPeriod.GetHashCode();
      hashCode += PeriodDurationMs.GetHashCode();
      hashCode += NumBadPeriodsForCongested.GetHashCode();
      return hashCode;
    }
    
    //------------------------------------------------------------------------

    public override String ToString() {
      // The text form uses decimal and True/False rather than the hex and 1/0 of the wire form.
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("<");
      sb.Append("IsEnabled=");
      sb.Append(IsEnabled.ToString());
      sb.Append(" ");
      sb.Append("BadIoLatencyMs=");
      sb.Append(BadIoLatencyMs.ToString());
      sb.Append(" ");
      sb.Append("NumBadIosInPeriod=");
      sb.Append(NumBadIosInPeriod.ToString());
      sb.Append(" ");
      sb.Append("PeriodDurationMs=");
      sb.Append(PeriodDurationMs.ToString());
      sb.Append(" ");
      sb.Append("NumBadPeriodsForCongested=");
      sb.Append(NumBadPeriodsForCongested.ToString());
      sb.Append(" ");
      sb.Append(">");
      return sb.ToString() ;
    }
    
    //========================================================================

    public override void SetRandom(System.Random rand) {
      // rand.Next(0,2) yields 0 or 1, so each flag value comes up about half the time.
      IsEnabled = (byte)rand.Next(0,2)==0 ? false : true ;
      // Next(0, int.MaxValue) excludes its upper bound, so random settings run from 0 to
      // int.MaxValue minus 1 and are never negative.
      BadIoLatencyMs = rand.Next(0, int.MaxValue);
      NumBadIosInPeriod = rand.Next(0, int.MaxValue);
      PeriodDurationMs = rand.Next(0, int.MaxValue);
      NumBadPeriodsForCongested = rand.Next(0, int.MaxValue);
    }
    
  } // ConfigureIoCongestionControl_SR
}
