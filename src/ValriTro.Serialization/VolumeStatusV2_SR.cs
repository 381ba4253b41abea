/*
 * Holds one volume's status as twenty fields: UInt64 counters, two UInt32 rates, four flags, four
 * enums and an optional nested DiskLocationParams_SR. Serialize writes them in declaration order
 * as hex groups inside an outer '<' and '>'. Deserialize reads them back in exactly that order
 * through the base class helpers, so the two methods must change together. CompareTo orders
 * records field by field and Equals defers to it, while ToString gives a readable decimal form.
 * QueryProtectedVolumesV2Rsp_SR serializes, reads, compares, hashes and prints each dictionary
 * value through these methods, reading with '}' as the end mark.
 */
using System;

namespace ValriTro.Serialization
{

/// <summary>
/// Extended status record. Same framing as VolumeStatusOptimized_SR, with an optional Dlp group
/// written behind a presence flag.
/// </summary>
public class VolumeStatusV2_SR: BaseSerializable
{
    /// <summary>
    /// Written, read and compared first, so a difference here decides CompareTo before any other
    /// field is looked at.
    /// </summary>
    public UInt64 Identifier { get; protected set; }
    public UInt64 IncomingIopsCounter { get; protected set; }
    public UInt64 IncomingThruoughputInLbCounter { get; protected set; }
    public UInt64 OutgoingBandWidthInLbCounter { get; protected set; }
    public UInt64 SyncProgressSentInLbCounter { get; protected set; }
    public UInt64 UncompressedSentAppIosInLbCounter { get; protected set; }
    /// <summary>
    /// Optional; null is encoded as a zero flag group with nothing after it, and it is the only
    /// field that may be absent from the text.
    /// </summary>
    public DiskLocationParams_SR Dlp { get; protected set; }
    public Boolean IsRdm { get; protected set; }
    public VolumeRole_SR Role { get; protected set; }
    public UInt64 SizeInLB { get; protected set; }
    public ObjectState_SR State { get; protected set; }
    public Boolean IsOwner { get; protected set; }
    public ReturnCode_SR VolumeMonitorStatus { get; protected set; }
    public UInt64 IncomingThruoughputInComressedLBpCounter { get; protected set; }
    public UInt64 IncomingThruoughputInNetOverheadLBpCounter { get; protected set; }
    /// <summary>
    /// The two rates are the only UInt32 fields; they go through DeserializeUint and NextUInt32
    /// rather than the UInt64 helpers.
    /// </summary>
    public UInt32 LastSyncReadRate { get; protected set; }
    public UInt32 LastSyncReadNetowrkRate { get; protected set; }
    public Boolean IsInSync { get; protected set; }
    public ProtectionGroupPriority_SR Priority { get; protected set; }
    public Boolean IsInBitmapMode { get; protected set; }
    /// <summary>
    /// Numeric fields start at zero, flags at false and Dlp at null, while three enums get named
    /// members instead of their zero value. Serializing a fresh instance therefore writes
    /// "&lt;0&gt;" for the Dlp flag and no nested group.
    /// </summary>
    public VolumeStatusV2_SR()
    {
        Identifier = 0;
        IncomingIopsCounter = 0;
        IncomingThruoughputInLbCounter = 0;
        OutgoingBandWidthInLbCounter = 0;
        SyncProgressSentInLbCounter = 0;
        UncompressedSentAppIosInLbCounter = 0;
        Dlp = null;
        IsRdm = false;
        Role = default(VolumeRole_SR);
        SizeInLB = 0;
        State = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
        IsOwner = false;
        VolumeMonitorStatus = ReturnCode_SR.RC__SUCCESS;
        IncomingThruoughputInComressedLBpCounter = 0;
        IncomingThruoughputInNetOverheadLBpCounter = 0;
        LastSyncReadRate = 0;
        LastSyncReadNetowrkRate = 0;
        IsInSync = false;
        Priority = ProtectionGroupPriority_SR.PG_PRIORITY__LOW;
        IsInBitmapMode = false;
    }


    /// <summary>
    /// Stores each argument as given; dlp is kept by reference, so later changes to that object
    /// show through this record, and null is allowed.
    /// </summary>
    public VolumeStatusV2_SR( UInt64 identifier, UInt64 incomingIopsCounter, UInt64 incomingThruoughputInLbCounter, UInt64 outgoingBandWidthInLbCounter, UInt64 syncProgressSentInLbCounter, UInt64 uncompressedSentAppIosInLbCounter, DiskLocationParams_SR dlp, Boolean isRdm, VolumeRole_SR role, UInt64 sizeInLB, ObjectState_SR state, Boolean isOwner, ReturnCode_SR volumeMonitorStatus, UInt64 incomingThruoughputInComressedLBpCounter, UInt64 incomingThruoughputInNetOverheadLBpCounter, UInt32 lastSyncReadRate, UInt32 lastSyncReadNetowrkRate, Boolean isInSync, ProtectionGroupPriority_SR priority, Boolean isInBitmapMode)
    {
        Identifier = identifier;
        IncomingIopsCounter = incomingIopsCounter;
        IncomingThruoughputInLbCounter = incomingThruoughputInLbCounter;
        OutgoingBandWidthInLbCounter = outgoingBandWidthInLbCounter;
        SyncProgressSentInLbCounter = syncProgressSentInLbCounter;
        UncompressedSentAppIosInLbCounter = uncompressedSentAppIosInLbCounter;
        Dlp = dlp;
        IsRdm = isRdm;
        Role = role;
        SizeInLB = sizeInLB;
        State = state;
        IsOwner = isOwner;
        VolumeMonitorStatus = volumeMonitorStatus;
        IncomingThruoughputInComressedLBpCounter = incomingThruoughputInComressedLBpCounter;
        IncomingThruoughputInNetOverheadLBpCounter = incomingThruoughputInNetOverheadLBpCounter;
        LastSyncReadRate = lastSyncReadRate;
        LastSyncReadNetowrkRate = lastSyncReadNetowrkRate;
        IsInSync = isInSync;
        Priority = priority;
        IsInBitmapMode = isInBitmapMode;
    }

    /// <summary>
    /// Each number is written with the "X" format: uppercase hex, no prefix and no padding, so 255
    /// becomes "&lt;FF&gt;" and 0 becomes "&lt;0&gt;". With Dlp null the outer group holds exactly
    /// twenty inner groups; with Dlp present its own framed group follows the "&lt;1&gt;" flag.
    /// </summary>
    public override void Serialize( System.IO.StreamWriter s )
    {
        // This opening '<' and the closing '>' below are the characters the reader checks first
        // and last.
        s.Write( "<" );
        
        s.Write(String.Format("<{0:X}>", Identifier));
        s.Write(String.Format("<{0:X}>", IncomingIopsCounter));
        s.Write(String.Format("<{0:X}>", IncomingThruoughputInLbCounter));
        s.Write(String.Format("<{0:X}>", OutgoingBandWidthInLbCounter));
        s.Write(String.Format("<{0:X}>", SyncProgressSentInLbCounter));
        s.Write(String.Format("<{0:X}>", UncompressedSentAppIosInLbCounter));
        // Despite the name, the flag is 1 when Dlp is present and 0 when null; the reader follows
        // the same meaning, so "<1>" is followed by the nested group and "<0>" by nothing.
        var DlpIsNull = (Dlp == null ? 0 : 1);
        s.Write(String.Format("<{0:X}>", DlpIsNull));
        if (DlpIsNull != 0)
        {
            Dlp.Serialize(s);
        }
        // Booleans are written as 1 or 0, so true gives "<1>".
        s.Write(String.Format("<{0:X}>", IsRdm ? 1 : 0));
        // Enums go out as their Int32 value in hex; the read side parses them back with
        // DeserializeEnum, so renumbering a member changes what old text decodes to.
        s.Write(String.Format("<{0:X}>", (int)Role));
        s.Write(String.Format("<{0:X}>", SizeInLB));
        s.Write(String.Format("<{0:X}>", (int)State));
        s.Write(String.Format("<{0:X}>", IsOwner ? 1 : 0));
        s.Write(String.Format("<{0:X}>", (int)VolumeMonitorStatus));
        s.Write(String.Format("<{0:X}>", IncomingThruoughputInComressedLBpCounter));
        s.Write(String.Format("<{0:X}>", IncomingThruoughputInNetOverheadLBpCounter));
        // Rates are UInt32 and read back with DeserializeUint; changing one to UInt64 on one side
        // only breaks the field alignment.
        s.Write(String.Format("<{0:X}>", LastSyncReadRate));
        s.Write(String.Format("<{0:X}>", LastSyncReadNetowrkRate));
        s.Write(String.Format("<{0:X}>", IsInSync ? 1 : 0));
        s.Write(String.Format("<{0:X}>", (int)Priority));
        s.Write(String.Format("<{0:X}>", IsInBitmapMode ? 1 : 0));
        
        s.Write( ">" );
    }

    /// <summary>
    /// Same contract as the other records: false only when the first character is containerEndChar,
    /// otherwise the record must be complete and framed by '&lt;' and '&gt;'.
    /// </summary>
    public Boolean Deserialize( System.IO.StreamReader s, Char containerEndChar )
    {
        // One character is read to decide between an empty slot and a record. At end of stream
        // Read returns 0 and leaves readChar[0] as '\0', so this fails the '<' check unless '\0'
        // was passed as the end mark.
        Char[] readChar = new Char[2];
        s.Read( readChar, 0, 1 );
        // Through the top-level overload the end mark is '*'; the response reader passes '}'.
        if ( readChar[0] == containerEndChar ) {
            return false;
        }

        if ( readChar[0] != '<' ) {
            throw new FormatException( "class serialization does not start with '<'" );
        }

        UInt64 identifier = 0;
        // From here each local starts at its constructor default and is copied into the property
        // after its read, in the same order Serialize writes. Swapping two reads, or two writes,
        // shifts every later field onto the wrong value.
        DeserializeUlong( s, '*', out identifier );
        Identifier = identifier;

        UInt64 incomingIopsCounter = 0;
        DeserializeUlong( s, '*', out incomingIopsCounter );
        IncomingIopsCounter = incomingIopsCounter;

        UInt64 incomingThruoughputInLbCounter = 0;
        DeserializeUlong( s, '*', out incomingThruoughputInLbCounter );
        IncomingThruoughputInLbCounter = incomingThruoughputInLbCounter;

        UInt64 outgoingBandWidthInLbCounter = 0;
        DeserializeUlong( s, '*', out outgoingBandWidthInLbCounter );
        OutgoingBandWidthInLbCounter = outgoingBandWidthInLbCounter;

        UInt64 syncProgressSentInLbCounter = 0;
        DeserializeUlong( s, '*', out syncProgressSentInLbCounter );
        SyncProgressSentInLbCounter = syncProgressSentInLbCounter;

        UInt64 uncompressedSentAppIosInLbCounter = 0;
        DeserializeUlong( s, '*', out uncompressedSentAppIosInLbCounter );
        UncompressedSentAppIosInLbCounter = uncompressedSentAppIosInLbCounter;

        // A nonzero flag means a nested Dlp group follows. When the flag is zero Dlp is left as it
        // was before the call, so reusing an instance keeps the old value.
        Int32 dlpIsNull;
        // The flag is read as an Int32 and any nonzero value counts as present, so "<1>" means a
        // Dlp group follows.
        DeserializeInt( s, '*', out dlpIsNull ); 
        if (dlpIsNull != 0)
        {
            Dlp = new DiskLocationParams_SR();
            var Dlp_0 = new DiskLocationParams_SR();
            // The nested Dlp is read with '*' as its end mark, so a missing Dlp group surfaces as
            // a format error from the nested read instead of a false return.
            Dlp_0.Deserialize(s, '*');
            Dlp = Dlp_0;
        }
        Boolean isRdm = false;
        // Reads the group that Serialize writes as 1 or 0 for a boolean.
        DeserializeBool( s, '*', out isRdm );
        IsRdm = isRdm;

        VolumeRole_SR volumeRole_SR = default(VolumeRole_SR);
        // Enum groups go through the generic helper with the target enum type, matching the Int32
        // casts in Serialize.
        DeserializeEnum<VolumeRole_SR>( s, '*', out volumeRole_SR );
        Role = volumeRole_SR;

        UInt64 sizeInLB = 0;
        DeserializeUlong( s, '*', out sizeInLB );
        SizeInLB = sizeInLB;

        ObjectState_SR objectState_SR = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
        DeserializeEnum<ObjectState_SR>( s, '*', out objectState_SR );
        State = objectState_SR;

        Boolean isOwner = false;
        DeserializeBool( s, '*', out isOwner );
        IsOwner = isOwner;

        ReturnCode_SR returnCode_SR = ReturnCode_SR.RC__SUCCESS;
        DeserializeEnum<ReturnCode_SR>( s, '*', out returnCode_SR );
        VolumeMonitorStatus = returnCode_SR;

        UInt64 incomingThruoughputInComressedLBpCounter = 0;
        DeserializeUlong( s, '*', out incomingThruoughputInComressedLBpCounter );
        IncomingThruoughputInComressedLBpCounter = incomingThruoughputInComressedLBpCounter;

        UInt64 incomingThruoughputInNetOverheadLBpCounter = 0;
        DeserializeUlong( s, '*', out incomingThruoughputInNetOverheadLBpCounter );
        IncomingThruoughputInNetOverheadLBpCounter = incomingThruoughputInNetOverheadLBpCounter;

        UInt32 lastSyncReadRate = 0;
        // Read with the UInt32 helper to match the field's width on the write side.
        DeserializeUint( s, '*', out lastSyncReadRate );
        LastSyncReadRate = lastSyncReadRate;

        UInt32 lastSyncReadNetowrkRate = 0;
        DeserializeUint( s, '*', out lastSyncReadNetowrkRate );
        LastSyncReadNetowrkRate = lastSyncReadNetowrkRate;

        Boolean isInSync = false;
        DeserializeBool( s, '*', out isInSync );
        IsInSync = isInSync;

        ProtectionGroupPriority_SR protectionGroupPriority_SR = ProtectionGroupPriority_SR.PG_PRIORITY__LOW;
        DeserializeEnum<ProtectionGroupPriority_SR>( s, '*', out protectionGroupPriority_SR );
        Priority = protectionGroupPriority_SR;

        Boolean isInBitmapMode = false;
        DeserializeBool( s, '*', out isInBitmapMode );
        IsInBitmapMode = isInBitmapMode;

        // The trailing '>' must follow the last field directly; any extra field added on the write
        // side makes this check fail.
        s.Read( readChar, 0, 1 );
        if ( readChar[0] != '>' ) {
            throw new FormatException( "class serialization does not end with '>'" );
        }
        // True means the whole record up to and including its '>' has been consumed.
        return true;
    }

    /// <summary>
    /// Top-level entry point: a false return, which here only happens when the first character is
    /// '*', becomes a FormatException.
    /// </summary>
    public override void Deserialize( System.IO.StreamReader s )
    {
        if ( !Deserialize( s, '*' ) ) {
            throw new FormatException( "main class deserialization failed" );
        }
    }

    /// <summary>
    /// Compares fields in declaration order; a null Dlp is treated as sorting before a present one,
    /// since false compares below true.
    /// </summary>
    public override Int32 CompareTo(Object o)
    {
        // The cast throws InvalidCastException for an object of another type, and a null argument
        // fails at the first field access; Equals screens out both cases before calling here.
        var myClass = (VolumeStatusV2_SR)o;
        var cmpDataRes = 0;
        
        // Fields are compared in declaration order, returning at the first difference; for
        // example, Identifier 1 against 2 gives a negative result whatever the later fields hold.
        cmpDataRes = Identifier.CompareTo( myClass.Identifier );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IncomingIopsCounter.CompareTo( myClass.IncomingIopsCounter );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IncomingThruoughputInLbCounter.CompareTo( myClass.IncomingThruoughputInLbCounter );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = OutgoingBandWidthInLbCounter.CompareTo( myClass.OutgoingBandWidthInLbCounter );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = SyncProgressSentInLbCounter.CompareTo( myClass.SyncProgressSentInLbCounter );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = UncompressedSentAppIosInLbCounter.CompareTo( myClass.UncompressedSentAppIosInLbCounter );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }
        
        var DlpIsNull = Dlp == null;
        var myClass_DlpIsNull = myClass.Dlp == null;
        // Null state is compared first so that Dlp.CompareTo is only called when both sides hold a
        // value.
        var isNullRes = DlpIsNull.CompareTo(myClass_DlpIsNull);
        if ( isNullRes != 0 ) {
            return isNullRes;
        }
        if (!DlpIsNull)
        {
            cmpDataRes = Dlp.CompareTo(myClass.Dlp);
            if ( cmpDataRes != 0 ) {
                return cmpDataRes;
            }
        }
        
        // Boolean CompareTo puts false before true.
        cmpDataRes = IsRdm.CompareTo( myClass.IsRdm );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        // Enum CompareTo compares the underlying integer values, not the member names.
        cmpDataRes = Role.CompareTo( myClass.Role );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = SizeInLB.CompareTo( myClass.SizeInLB );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = State.CompareTo( myClass.State );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IsOwner.CompareTo( myClass.IsOwner );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = VolumeMonitorStatus.CompareTo( myClass.VolumeMonitorStatus );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IncomingThruoughputInComressedLBpCounter.CompareTo( myClass.IncomingThruoughputInComressedLBpCounter );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IncomingThruoughputInNetOverheadLBpCounter.CompareTo( myClass.IncomingThruoughputInNetOverheadLBpCounter );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = LastSyncReadRate.CompareTo( myClass.LastSyncReadRate );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = LastSyncReadNetowrkRate.CompareTo( myClass.LastSyncReadNetowrkRate );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IsInSync.CompareTo( myClass.IsInSync );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = Priority.CompareTo( myClass.Priority );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IsInBitmapMode.CompareTo( myClass.IsInBitmapMode );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }
        

        // Zero only when every field matches and the two Dlp values are either both null or
        // compare equal.
        return 0;
    }

    /// <summary>
    /// Requires the exact same runtime type, so an instance of a derived class never equals a base
    /// instance even with matching fields.
    /// </summary>
    public override Boolean Equals(Object obj)
    {
        if (obj == null || GetType() != obj.GetType()) {
            return false;
        }
        return CompareTo( obj ) == 0;
    }

    /// <summary>
    /// Every field that CompareTo checks is added in, so records that compare equal get equal
    /// hashes as long as Dlp's own hash follows its comparison.
    /// </summary>
    public override Int32 GetHashCode()
    {
        // Summing makes the hash order independent; a null Dlp adds 0.
        Int32 hash = 0;
        
        hash += Identifier.GetHashCode();
        hash += IncomingIopsCounter.GetHashCode();
        hash += IncomingThruoughputInLbCounter.GetHashCode();
        hash += OutgoingBandWidthInLbCounter.GetHashCode();
        hash += SyncProgressSentInLbCounter.GetHashCode();
        hash += UncompressedSentAppIosInLbCounter.GetHashCode();
        hash += Dlp == null ? 0 : Dlp.GetHashCode();
        hash += IsRdm.GetHashCode();
        hash += Role.GetHashCode();
        hash += SizeInLB.GetHashCode();
        hash += State.GetHashCode();
        hash += IsOwner.GetHashCode();
        hash += VolumeMonitorStatus.GetHashCode();
        hash += IncomingThruoughputInComressedLBpCounter.GetHashCode();
        hash += IncomingThruoughputInNetOverheadLBpCounter.GetHashCode();
        hash += LastSyncReadRate.GetHashCode();
        hash += LastSyncReadNetowrkRate.GetHashCode();
        hash += IsInSync.GetHashCode();
        hash += Priority.GetHashCode();
        hash += IsInBitmapMode.GetHashCode();
        

        return hash;
    }

    /// <summary>
    /// Unlike Serialize, numbers appear in decimal and enums by name, each field as Name=value plus
    /// a trailing space, and a null Dlp prints as "NA". The response type's ToString embeds this
    /// text for each dictionary value.
    /// </summary>
    public override String ToString()
    {
        var sb = new System.Text.StringBuilder();
        sb.Append("<");
        
        sb.Append("Identifier=");
        sb.Append(Identifier.ToString());
        sb.Append(" ");
        
        sb.Append("IncomingIopsCounter=");
        sb.Append(IncomingIopsCounter.ToString());
        sb.Append(" ");
        
        sb.Append("IncomingThruoughputInLbCounter=");
        sb.Append(IncomingThruoughputInLbCounter.ToString());
        sb.Append(" ");
        
        sb.Append("OutgoingBandWidthInLbCounter=");
        sb.Append(OutgoingBandWidthInLbCounter.ToString());
        sb.Append(" ");
        
        sb.Append("SyncProgressSentInLbCounter=");
        sb.Append(SyncProgressSentInLbCounter.ToString());
        sb.Append(" ");
        
        sb.Append("UncompressedSentAppIosInLbCounter=");
        sb.Append(UncompressedSentAppIosInLbCounter.ToString());
        sb.Append(" ");
        
        sb.Append("Dlp=");
        if (Dlp == null)
        {
            sb.Append("NA");
        }
        else {
            sb.Append(Dlp.ToString());
        }
        sb.Append(" ");
        
        sb.Append("IsRdm=");
        sb.Append(IsRdm.ToString());
        sb.Append(" ");
        
        sb.Append("Role=");
        sb.Append(Role.ToString());
        sb.Append(" ");
        
        sb.Append("SizeInLB=");
        sb.Append(SizeInLB.ToString());
        sb.Append(" ");
        
        sb.Append("State=");
        sb.Append(State.ToString());
        sb.Append(" ");
        
        sb.Append("IsOwner=");
        sb.Append(IsOwner.ToString());
        sb.Append(" ");
        
        sb.Append("VolumeMonitorStatus=");
        sb.Append(VolumeMonitorStatus.ToString());
        sb.Append(" ");
        
        sb.Append("IncomingThruoughputInComressedLBpCounter=");
        sb.Append(IncomingThruoughputInComressedLBpCounter.ToString());
        sb.Append(" ");
        
        sb.Append("IncomingThruoughputInNetOverheadLBpCounter=");
        sb.Append(IncomingThruoughputInNetOverheadLBpCounter.ToString());
        sb.Append(" ");
        
        sb.Append("LastSyncReadRate=");
        sb.Append(LastSyncReadRate.ToString());
        sb.Append(" ");
        
        sb.Append("LastSyncReadNetowrkRate=");
        sb.Append(LastSyncReadNetowrkRate.ToString());
        sb.Append(" ");
        
        sb.Append("IsInSync=");
        sb.Append(IsInSync.ToString());
        sb.Append(" ");
        
        sb.Append("Priority=");
        sb.Append(Priority.ToString());
        sb.Append(" ");
        
        sb.Append("IsInBitmapMode=");
        sb.Append(IsInBitmapMode.ToString());
        sb.Append(" ");
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <summary>
    /// Draws from rand in declaration order, with Dlp's own draws taken between the counters and
    /// the flags when an odd number is drawn.
    /// </summary>
    public override void SetRandom(System.Random rand)
    {
        Identifier = NextUInt64(rand);
        IncomingIopsCounter = NextUInt64(rand);
        IncomingThruoughputInLbCounter = NextUInt64(rand);
        OutgoingBandWidthInLbCounter = NextUInt64(rand);
        SyncProgressSentInLbCounter = NextUInt64(rand);
        UncompressedSentAppIosInLbCounter = NextUInt64(rand);
        // Despite the name, an odd draw creates a random Dlp and an even draw leaves it null,
        // giving roughly half of each.
        var DlpShouldBeNull = rand.Next(0, Int32.MaxValue)%2 != 0;
        if( DlpShouldBeNull )
        {
            Dlp = new DiskLocationParams_SR();
            Dlp.SetRandom(rand);
        }
        else {
            Dlp = null;
        }
        // Next(0, 1) always returns 0, so these booleans always come out false.
        IsRdm = (Byte)rand.Next(0, 1)!= 0;
        // Draws of 0 to 99 can produce undefined enum values, which still round trip as plain
        // integers.
        Role = (VolumeRole_SR)rand.Next(0, 100);
        SizeInLB = NextUInt64(rand);
        State = (ObjectState_SR)rand.Next(0, 100);
        IsOwner = (Byte)rand.Next(0, 1)!= 0;
        VolumeMonitorStatus = (ReturnCode_SR)rand.Next(0, 100);
        IncomingThruoughputInComressedLBpCounter = NextUInt64(rand);
        IncomingThruoughputInNetOverheadLBpCounter = NextUInt64(rand);
        // UInt32 fields use the 32-bit helper so the value fits without truncation.
        LastSyncReadRate = NextUInt32(rand);
        LastSyncReadNetowrkRate = NextUInt32(rand);
        IsInSync = (Byte)rand.Next(0, 1)!= 0;
        Priority = (ProtectionGroupPriority_SR)rand.Next(0, 100);
        IsInBitmapMode = (Byte)rand.Next(0, 1)!= 0;
    }

}

} // end namespace
