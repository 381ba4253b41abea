/*
 * Holds four volume fields, State, IsOwner, SizeInLB and IsInBitmapMode, and moves them through
 * the BaseSerializable text format as one bracketed record of hex numbers. Serialize and
 * Deserialize must handle the fields in the same order. CompareTo ranks by that same order, and
 * Equals reuses it, while GetHashCode sums the four field hashes.
 */
using System;

namespace ValriTro.Serialization
{

public class VolumeStatusOptimized_SR: BaseSerializable
{
    public ObjectState_SR State { get; protected set; }
    public Boolean IsOwner { get; protected set; }
    public UInt64 SizeInLB { get; protected set; }
    public Boolean IsInBitmapMode { get; protected set; }
    public VolumeStatusOptimized_SR()
    {
        State = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
        IsOwner = false;
        SizeInLB = 0;
        IsInBitmapMode = false;
    }


    public VolumeStatusOptimized_SR( ObjectState_SR state, Boolean isOwner, UInt64 sizeInLB, Boolean isInBitmapMode)
    {
        State = state;
        IsOwner = isOwner;
        SizeInLB = sizeInLB;
        IsInBitmapMode = isInBitmapMode;
    }

    /// <summary>
    /// For example, a State with numeric value 2, IsOwner true, SizeInLB 255 and IsInBitmapMode
    /// false writes '&lt;&lt;2&gt;&lt;1&gt;&lt;FF&gt;&lt;0&gt;&gt;'. The enum goes out as its
    /// integer value, and each flag goes out as 1 or 0.
    /// </summary>
    public override void Serialize( System.IO.StreamWriter s )
    {
        s.Write( "<" );
        
        s.Write(String.Format("<{0:X}>", (int)State));
        s.Write(String.Format("<{0:X}>", IsOwner ? 1 : 0));
        s.Write(String.Format("<{0:X}>", SizeInLB));
        s.Write(String.Format("<{0:X}>", IsInBitmapMode ? 1 : 0));
        
        s.Write( ">" );
    }

    /// <summary>
    /// Each field is read into a local that starts at the parameterless constructor's default, then
    /// assigned to its property. The reads follow Serialize's order, so adding or reordering a
    /// field means changing both methods together.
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

        ObjectState_SR objectState_SR = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
        // Every field read gets '*' as its end character, the same value the top-level Deserialize
        // passes.
        DeserializeEnum<ObjectState_SR>( s, '*', out objectState_SR );
        State = objectState_SR;

        Boolean isOwner = false;
        DeserializeBool( s, '*', out isOwner );
        IsOwner = isOwner;

        UInt64 sizeInLB = 0;
        DeserializeUlong( s, '*', out sizeInLB );
        SizeInLB = sizeInLB;

        Boolean isInBitmapMode = false;
        DeserializeBool( s, '*', out isInBitmapMode );
        IsInBitmapMode = isInBitmapMode;

        s.Read( readChar, 0, 1 );
        if ( readChar[0] != '>' ) {
            throw new FormatException( "class serialization does not end with '>'" );
        }
        return true;
    }

    public override void Deserialize( System.IO.StreamReader s )
    {
        if ( !Deserialize( s, '*' ) ) {
            throw new FormatException( "main class deserialization failed" );
        }
    }

    /// <summary>
    /// Fields are compared one at a time, and the first difference decides the result; for the
    /// flags, false sorts before true. The cast throws InvalidCastException for any other type,
    /// which Equals avoids by checking GetType first.
    /// </summary>
    public override Int32 CompareTo(Object o)
    {
        var myClass = (VolumeStatusOptimized_SR)o;
        var cmpDataRes = 0;
        
        cmpDataRes = State.CompareTo( myClass.State );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IsOwner.CompareTo( myClass.IsOwner );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = SizeInLB.CompareTo( myClass.SizeInLB );
        if ( cmpDataRes != 0 ) {
            return cmpDataRes;
        }

        cmpDataRes = IsInBitmapMode.CompareTo( myClass.IsInBitmapMode );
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
        
        // Objects that are equal match field by field, so their sums match too, as Equals requires
        // of GetHashCode.
        hash += State.GetHashCode();
        hash += IsOwner.GetHashCode();
        hash += SizeInLB.GetHashCode();
        hash += IsInBitmapMode.GetHashCode();
        

        return hash;
    }

    public override String ToString()
    {
        var sb = new System.Text.StringBuilder();
        sb.Append("<");
        
        sb.Append("State=");
        sb.Append(State.ToString());
        sb.Append(" ");
        
        sb.Append("IsOwner=");
        sb.Append(IsOwner.ToString());
        sb.Append(" ");
        
        sb.Append("SizeInLB=");
        sb.Append(SizeInLB.ToString());
        sb.Append(" ");
        
        sb.Append("IsInBitmapMode=");
        sb.Append(IsInBitmapMode.ToString());
        sb.Append(" ");
        
        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(System.Random rand)
    {
        // Draws happen in the order State, IsOwner, SizeInLB, IsInBitmapMode, replacing all four
        // fields.
        State = (ObjectState_SR)rand.Next(0, 100);
        IsOwner = rand.Next(0, 1) != 0;
        SizeInLB = NextUInt64(rand);
        IsInBitmapMode = rand.Next(0, 1) != 0;
    }

}

} // end namespace
