/*
 * Carries a possibly null map from UInt64 keys to VolumeStatusV2_SR values through the
 * BaseSerializable text format. Serialize writes a hex null flag and, for a non-null map, a braced
 * run of hex keys, each followed by its nested status. Deserialize reads that layout back, passing
 * '}' as the end character so the entry loop can stop at the closing brace. CompareTo orders null
 * against non-null, then by entry count, then entry by entry in key order, and Equals reuses it.
 * Two maps with the same entries are therefore equal whatever their insertion order.
 */
using System;

namespace ValriTro.Serialization
{

public class QueryProtectedVolumesV2Rsp_SR : BaseSerializable
{
    public System.Collections.Generic.Dictionary<UInt64, VolumeStatusV2_SR> VolumesStatus { get; protected set; }

    public QueryProtectedVolumesV2Rsp_SR()
    {
        VolumesStatus = null;
    }


    public QueryProtectedVolumesV2Rsp_SR(System.Collections.Generic.Dictionary<UInt64, VolumeStatusV2_SR> volumesStatus)
    {
        VolumesStatus = volumesStatus;
    }

    /// <summary>
    /// For example, a map holding key 26 gives '&lt;&lt;1&gt;{&lt;1A&gt;', then the value's own
    /// text, then '}&gt;'. A null map gives '&lt;&lt;0&gt;&gt;'. Entries are written in the
    /// dictionary's enumeration order.
    /// </summary>
    public override void Serialize( System.IO.StreamWriter s )
    {
        s.Write( "<" );
        
        var VolumesStatusIsNull = (VolumesStatus == null ? 0 : 1);
        s.Write(String.Format("<{0:X}>", VolumesStatusIsNull));
        if (VolumesStatusIsNull != 0)
        {
            s.Write("{");
            foreach (System.Collections.Generic.KeyValuePair< UInt64, VolumeStatusV2_SR > entry in VolumesStatus)
            {
                s.Write(String.Format("<{0:X}>", entry.Key));
                entry.Value.Serialize(s);
            }
            s.Write("}");
        }
        
        s.Write( ">" );
    }

    /// <summary>
    /// Mirrors Serialize. A first character equal to containerEndChar returns false after that
    /// single read, '&lt;' starts a record, and any other character throws FormatException.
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

        Int32 volumesStatusIsNull;
        DeserializeInt( s, '*', out volumesStatusIsNull ); 
        if (volumesStatusIsNull != 0)
        {
            VolumesStatus = new System.Collections.Generic.Dictionary<UInt64, VolumeStatusV2_SR>();
            if (VolumesStatus.Count > 0)
                throw new FormatException("VolumesStatus is not empty");
            s.Read(readChar, 0, 1); 
            if ( readChar[0] != '{' ) {
                throw new FormatException( "Dictionary serialization does not start with '}'" );
            }
            // Each pass reads a key, then its value. The loop ends only when DeserializeUlong,
            // given '}' as the end character, returns false. A value read that returns false
            // throws instead, because it leaves a key without its value.
            for (;;)
            {
                Boolean dictEntryBoolean;
                UInt64 dictEntry_key = 0;
                dictEntryBoolean = DeserializeUlong(s, '}', out dictEntry_key);
                if (!dictEntryBoolean)
                {
                    break;
                }
                var VolumesStatus_entryValue = new VolumeStatusV2_SR();
                dictEntryBoolean = VolumesStatus_entryValue.Deserialize(s, '}');
                if (dictEntryBoolean)
                {
                    // The indexer is used rather than Add, so a key repeated in the stream keeps
                    // its last value instead of throwing.
                    VolumesStatus[dictEntry_key] = VolumesStatus_entryValue;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
        }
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

    public override Int32 CompareTo(Object o)
    {
        var myClass = (QueryProtectedVolumesV2Rsp_SR)o;
        var cmpDataRes = 0;
        
        {
            var VolumesStatusIsNull = VolumesStatus == null;
            var myClass_VolumesStatusIsNull = myClass.VolumesStatus == null;
            // bool.CompareTo puts false before true, so a non-null map sorts before a null one.
            // For example, this map null and the other non-null gives 1, and two null maps compare
            // equal.
            var isNullRes = VolumesStatusIsNull.CompareTo(myClass_VolumesStatusIsNull);
            if ( isNullRes != 0 ) {
                return isNullRes;
            }
            if (VolumesStatusIsNull)
            {
                return 0;
            }
        }
        
        // Count decides first: 3 entries against 5 returns -2 before any key is examined.
        if ( VolumesStatus.Count != myClass.VolumesStatus.Count) {
            return VolumesStatus.Count - myClass.VolumesStatus.Count;
        }
        // Copying into SortedDictionary lines both maps up by ascending key, so the result does
        // not depend on insertion order. The counts are equal at this point, so both enumerators
        // run out together.
        var VolumesStatus_orderedValues = new System.Collections.Generic.SortedDictionary<UInt64, VolumeStatusV2_SR>(VolumesStatus);
        var myClass_VolumesStatus_orderedValues = new System.Collections.Generic.SortedDictionary<UInt64, VolumeStatusV2_SR>(myClass.VolumesStatus);
        var VolumesStatus_enumerator = VolumesStatus_orderedValues.GetEnumerator();
        var myClass_VolumesStatus_enumerator = myClass_VolumesStatus_orderedValues.GetEnumerator();
        while (VolumesStatus_enumerator.MoveNext() && myClass_VolumesStatus_enumerator.MoveNext())
        {
            var mine = VolumesStatus_enumerator.Current;
            var theirs = myClass_VolumesStatus_enumerator.Current;
            
            cmpDataRes = mine.Key.CompareTo(theirs.Key);
            if ( cmpDataRes != 0 ) {
                return cmpDataRes;
            }
            
            cmpDataRes = mine.Value.CompareTo(theirs.Value);
            if ( cmpDataRes != 0 ) {
                return cmpDataRes;
            }
            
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
        
        // Entry hashes are summed, so the result depends on the contents and not on the
        // dictionary instance or its enumeration order.
        if (VolumesStatus != null)
        {
            foreach (System.Collections.Generic.KeyValuePair< UInt64, VolumeStatusV2_SR > entry in VolumesStatus)
            {
                // Each entry XORs its key hash with its value hash, pairing them so that swapping
                // values between keys can change the sum. unchecked lets the total wrap instead of
                // throwing.
                hash = unchecked(hash + (entry.Key.GetHashCode() ^ (entry.Value == null ? 0 : entry.Value.GetHashCode())));
            }
        }
        

        return hash;
    }

    public override String ToString()
    {
        var sb = new System.Text.StringBuilder();
        sb.Append("<");
        
        sb.Append("VolumesStatus=");
        // A null map prints as 'NA', which keeps it distinct from an empty map, printed as '{}'.
        if (VolumesStatus == null)
        {
            sb.Append("NA");
        }
        else
        {
            sb.Append("{");
            // Entries print in enumeration order, unlike CompareTo's key order, so maps that
            // compare equal can still produce different strings.
            foreach (System.Collections.Generic.KeyValuePair< UInt64, VolumeStatusV2_SR > entry in VolumesStatus)
            {
                sb.Append(entry.Key + "=>");
                sb.Append(entry.Value + " ");
            }
            sb.Append("}");
        }
        sb.Append(" ");
        
        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(System.Random rand)
    {
        // An odd draw builds a map of 0 to 999 random entries and an even draw sets null, so both
        // shapes get exercised.
        var VolumesStatusShouldBeNull = rand.Next(0, Int32.MaxValue)%2 != 0;
        if( VolumesStatusShouldBeNull )
        {
            VolumesStatus = new System.Collections.Generic.Dictionary<UInt64, VolumeStatusV2_SR>();
            var dictElementsCountIn_VolumesStatus = rand.Next(0, 1000);
            for (var i = 0; i < dictElementsCountIn_VolumesStatus; i++)
            {
                var keyIn_VolumesStatus = new UInt64();
                keyIn_VolumesStatus = NextUInt64(rand);
                var valueIn_VolumesStatus = new VolumeStatusV2_SR();
                valueIn_VolumesStatus.SetRandom(rand);
                // A duplicate random key overwrites the earlier entry, so Count can end up below
                // the number of entries drawn.
                VolumesStatus[keyIn_VolumesStatus] = valueIn_VolumesStatus;
            }
        }
        else {
            VolumesStatus = null;
        }
    }
}

} // end namespace
