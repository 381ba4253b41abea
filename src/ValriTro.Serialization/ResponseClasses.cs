/*
 * Defines message classes that each write themselves into a bracketed text form, read that form
 * back, compare, hash, print and fill themselves with random values. Serialize wraps the whole
 * object in '<' and '>' and each field in its own '<...>': integers as uppercase hex, booleans as
 * 1 or 0, strings between double quotes, and nested settings objects by calling their own
 * Serialize in place. The two-argument Deserialize consumes the same characters in the same order
 * using helpers inherited from BaseSerializable, and returns false when it meets the caller's end
 * marker; the one-argument override treats that as an error. The Set and Change messages embed a
 * V1 or V2 network settings object, so their serialize, compare, hash, print and randomize steps
 * each hand off to that nested object. Equals is built on CompareTo, which checks fields in
 * declaration order.
 */
using System;
using System.Text;
using System.IO;

namespace      ValriTro.Serialization
{
// Based on SetPeerVra
public class      SetPeerVra_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    /// <summary>
    /// Setters are protected, so outside code fixes these values only through the constructors;
    /// Deserialize and SetRandom later overwrite them in place.
    /// </summary>
    public ulong            PeerRcmIdentifier                           { get; protected set; }
    /// <summary>
    /// Must be non-null and free of double quotes when Serialize runs: Contains is called on it
    /// directly, and a quote would end the quoted field early, so such a value throws instead of
    /// being written.
    /// </summary>
    public string           OwnersIdentifierGuid                        { get; protected set; }
    /// <summary>
    /// Holds the reference it is given; serializing, comparing, hashing, printing and randomizing
    /// all go through this property, so it must not be null.
    /// </summary>
    public PeerVraNetworkSettings_SR PeerNetworkSettings                { get; protected set; }
    
    // Default Constructor
    //
    public SetPeerVra_SR   ()
    {
        // Defaults give an object that can be serialized at once: the empty GUID writes as <"">
        // and the nested settings come from their own default constructor.
        PeerRcmIdentifier   = 0UL;
        OwnersIdentifierGuid = "";
        PeerNetworkSettings = new PeerVraNetworkSettings_SR();
    }

    // Specific Constructor
    //
    public SetPeerVra_SR   (ulong peerRcmIdentifier, string ownersIdentifierGuid, PeerVraNetworkSettings_SR peerNetworkSettings)
    {
        // References are stored as passed, with no copy and no validation; a null string or null
        // settings object makes Serialize, CompareTo, GetHashCode and ToString throw
        // NullReferenceException.
        PeerRcmIdentifier   = peerRcmIdentifier;
        OwnersIdentifierGuid = ownersIdentifierGuid;
        PeerNetworkSettings = peerNetworkSettings;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        // Paired with the '>' written last; each field carries its own brackets, so identifier 255
        // with GUID ab writes as <<FF><"ab"> followed by the settings text and the closing '>'.
        s.Write("<"); // start class

        // Serialize PeerRcmIdentifier
        s.Write(String.Format("<{0:X}>", PeerRcmIdentifier));

        // Serialize OwnersIdentifierGuid
        if (OwnersIdentifierGuid.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + OwnersIdentifierGuid);
        // The value goes between the quotes verbatim with no escaping, which is why the check
        // above rejects any embedded double quote.
        s.Write("<\"" + OwnersIdentifierGuid + "\">");

        // Serialize PeerNetworkSettings
        PeerNetworkSettings.Serialize(s);

        // Must follow the nested settings, because Deserialize expects this '>' immediately after
        // the nested object's text.
        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        // Only charrr[0] is used, as a one-character buffer reused for the opening and closing
        // bracket checks.
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        // The first character is consumed either way; if it matches the caller's end marker the
        // method returns false with no property changed, so a caller reading several objects can
        // tell the sequence has ended.
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize PeerRcmIdentifier
        ulong    tmpPeerRcmIdentifier = 0UL;
        // Fields are read in exactly the order Serialize writes them, so reordering either method
        // alone breaks round trips; each helper is handed '*' as its end-marker character.
        DeserializeUlong(s, '*', out tmpPeerRcmIdentifier);
        // Each value is parsed into a temporary before assignment, so if a helper throws, fields
        // read earlier are already updated while the current one keeps its old value.
        PeerRcmIdentifier = tmpPeerRcmIdentifier;

        // Deserialize OwnersIdentifierGuid
        string   tmpOwnersIdentifierGuid = "";
        DeserializeString(s, '*', out tmpOwnersIdentifierGuid);
        OwnersIdentifierGuid = tmpOwnersIdentifierGuid;
 
        // Deserialize PeerNetworkSettings
        PeerVraNetworkSettings_SR  tmpPeerNetworkSettings = new PeerVraNetworkSettings_SR();
        // A fresh settings object is filled and then swapped in, so an instance passed to the
        // specific constructor is replaced rather than mutated.
        tmpPeerNetworkSettings.Deserialize(s, '*');
        PeerNetworkSettings = tmpPeerNetworkSettings;

        s.Read(charrr, 0, 1);
        // This '>' closes the whole object; any other character here means the text had more,
        // fewer or differently ordered fields than this class writes.
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        // true means one complete object was read and every property was assigned.
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        // A top-level read has no enclosing container, so finding '*' where '<' should be is
        // reported as a format error instead of an end of sequence.
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // The cast throws InvalidCastException for any other type, and a null argument fails with
        // NullReferenceException at the first field access; Equals rules out both before calling.
        SetPeerVra_SR other = (SetPeerVra_SR)o;

        // Compare PeerRcmIdentifier
        cmpResult = PeerRcmIdentifier.CompareTo(other.PeerRcmIdentifier);
        // The first differing field decides the result: identifiers 1 and 2 give a negative value
        // whatever the GUIDs hold.
        if (cmpResult != 0) return cmpResult;

        // Compare OwnersIdentifierGuid
        cmpResult = OwnersIdentifierGuid.CompareTo(other.OwnersIdentifierGuid);
        // String.CompareTo(string) is culture-sensitive under the current culture, so the order of
        // two GUID strings can depend on the thread's culture.
        if (cmpResult != 0) return cmpResult;

        // Compare PeerNetworkSettings
        cmpResult = PeerNetworkSettings.CompareTo(other.PeerNetworkSettings);
        if (cmpResult != 0) return cmpResult;


        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        // Exact type match means a subclass instance never equals a base instance, even when every
        // field matches.
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        // Equality therefore follows CompareTo field by field, including the nested settings
        // object's own comparison.
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        // The hash is the sum of the field hashes; the addition wraps on overflow in the default
        // unchecked context.
        int ret = 0;
        ret += PeerRcmIdentifier.GetHashCode();
        ret += OwnersIdentifierGuid.GetHashCode();
        ret += PeerNetworkSettings.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        // Meant for reading, not for the wire: numbers print in decimal and strings without
        // quotes, so this text cannot be fed to Deserialize.
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("PeerRcmIdentifier="); 
        sb.Append(PeerRcmIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append("OwnersIdentifierGuid="); 
        sb.Append(OwnersIdentifierGuid.ToString()); 
        sb.Append(" ");

        sb.Append("PeerNetworkSettings="); 
        // The nested object's own text appears inside this object's angle brackets.
        sb.Append(PeerNetworkSettings.ToString()); 
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // NextUInt64 and RandomString are inherited helpers; the nested settings are randomized in
        // place, not replaced, so an instance shared through the specific constructor changes for
        // every holder.
        PeerRcmIdentifier = NextUInt64(rand);
        OwnersIdentifierGuid = RandomString(rand);
        PeerNetworkSettings.SetRandom(rand);

    }
} // class SetPeerVra_SR



// Based on PeerVraNetworkSettingsV2
public class      PeerVraNetworkSettingsV2_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    /// <summary>
    /// Written as a quoted string, so it must be non-null and free of double quotes before
    /// Serialize.
    /// </summary>
    public string           PeerIp                                      { get; protected set; }
    /// <summary>
    /// Ports are plain ints with no range check; each is written in hex, e.g. 8080 as &lt;1F90&gt;,
    /// and a negative value prints as its 32-bit two's complement, so -1 becomes &lt;FFFFFFFF&gt;.
    /// </summary>
    public int              PeerDataPort                                { get; protected set; }
    public int              PeerControlPort                             { get; protected set; }
    public int              ZcpPort                                     { get; protected set; }
    public int              ZalrolinPort                                     { get; protected set; }
    /// <summary>
    /// The only field allowed to be null: Serialize, CompareTo, GetHashCode and ToString each
    /// branch on whether it is null.
    /// </summary>
    public string           PeerPublicCertificate                       { get; protected set; }
    
    // Default Constructor
    //
    public PeerVraNetworkSettingsV2_SR   ()
    {
        PeerIp              = "";
        PeerDataPort        = 0;
        PeerControlPort     = 0;
        ZcpPort             = 0;
        ZalrolinPort             = 0;
        // Null rather than empty, so a default instance serializes with a zero presence flag and
        // no certificate field at all.
        PeerPublicCertificate = null;
    }

    // Specific Constructor
    //
    public PeerVraNetworkSettingsV2_SR   (string peerIp, int peerDataPort, int peerControlPort, int zcpPort, int zalrolinPort, string peerPublicCertificate)
    {
        // peerIp must be non-null for Serialize, CompareTo, GetHashCode and ToString to work;
        // peerPublicCertificate may be null.
        PeerIp              = peerIp;
        PeerDataPort        = peerDataPort;
        PeerControlPort     = peerControlPort;
        ZcpPort             = zcpPort;
        ZalrolinPort             = zalrolinPort;
        PeerPublicCertificate = peerPublicCertificate;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        s.Write("<"); // start class

        // Serialize PeerIp
        if (PeerIp.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=PeerIp val=" + PeerIp);
        // Quoted verbatim; the check above is what keeps a quote inside the value from ending the
        // field.
        s.Write("<\"" + PeerIp + "\">");

        // Serialize PeerDataPort
        s.Write(String.Format("<{0:X}>", PeerDataPort));

        // Serialize PeerControlPort
        s.Write(String.Format("<{0:X}>", PeerControlPort));

        // Serialize ZcpPort
        s.Write(String.Format("<{0:X}>", ZcpPort));

        // Serialize ZalrolinPort
        s.Write(String.Format("<{0:X}>", ZalrolinPort));

        // Serialize PeerPublicCertificate
        int flagPeerPublicCertificate = PeerPublicCertificate == null ? 0 : 1;
        // The presence flag, <0> or <1>, comes first and the certificate text follows only for 1,
        // so a null certificate writes just <0> while an empty string writes <1><"">.
        s.Write(String.Format("<{0:X}>", flagPeerPublicCertificate));
        if (flagPeerPublicCertificate != 0)
        {
            // This check runs after the flag has already been written, so a throw here leaves that
            // partial output in the stream.
            if (PeerPublicCertificate.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=PeerPublicCertificate val=" + PeerPublicCertificate);
            s.Write("<\"" + PeerPublicCertificate + "\">");
        }


        // Closes the object after the optional certificate; Deserialize relies on the flag to know
        // whether a string or this '>' comes next.
        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        // Consumes one character; returning false on the end marker leaves every property as it
        // was.
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize PeerIp
        string   tmpPeerIp = "";
        // Same order as Serialize: IP string, the four ports, then the presence flag and the
        // optional certificate.
        DeserializeString(s, '*', out tmpPeerIp);
        PeerIp = tmpPeerIp;

        // Deserialize PeerDataPort
        int      tmpPeerDataPort = 0;
        DeserializeInt(s, '*', out tmpPeerDataPort);
        PeerDataPort = tmpPeerDataPort;

        // Deserialize PeerControlPort
        int      tmpPeerControlPort = 0;
        DeserializeInt(s, '*', out tmpPeerControlPort);
        PeerControlPort = tmpPeerControlPort;

        // Deserialize ZcpPort
        int      tmpZcpPort = 0;
        DeserializeInt(s, '*', out tmpZcpPort);
        ZcpPort = tmpZcpPort;

        // Deserialize ZalrolinPort
        int      tmpZalrolinPort = 0;
        DeserializeInt(s, '*', out tmpZalrolinPort);
        ZalrolinPort = tmpZalrolinPort;

        // Deserialize PeerPublicCertificate
        int flagPeerPublicCertificate;
        // Any nonzero flag means a certificate string follows; a zero flag means nothing more is
        // read for this field.
        DeserializeInt(s, '*', out flagPeerPublicCertificate);
        // When the flag is 0 the property is not assigned and keeps its current value, which for
        // an instance just made by the default constructor is null.
        if (flagPeerPublicCertificate != 0)
        {
            PeerPublicCertificate = "";
            string tmpPeerPublicCertificate = "";
            DeserializeString(s, '*', out tmpPeerPublicCertificate);
            PeerPublicCertificate = tmpPeerPublicCertificate;
        }

        s.Read(charrr, 0, 1);
        // Reached only after the optional certificate has been consumed, so this '>' must directly
        // follow either the flag or the certificate string.
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        // Passing '*' lets a leading '*' count as a failed read, which this method turns into a
        // FormatException.
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // Throws InvalidCastException for any other type, and NullReferenceException for a null
        // argument at the first field access.
        PeerVraNetworkSettingsV2_SR other = (PeerVraNetworkSettingsV2_SR)o;

        // Compare PeerIp
        cmpResult = PeerIp.CompareTo(other.PeerIp);
        // The IP is compared with culture-sensitive string comparison; a difference here decides
        // the result before any port is checked.
        if (cmpResult != 0) return cmpResult;

        // Compare PeerDataPort
        cmpResult = PeerDataPort.CompareTo(other.PeerDataPort);
        if (cmpResult != 0) return cmpResult;

        // Compare PeerControlPort
        cmpResult = PeerControlPort.CompareTo(other.PeerControlPort);
        if (cmpResult != 0) return cmpResult;

        // Compare ZcpPort
        cmpResult = ZcpPort.CompareTo(other.ZcpPort);
        if (cmpResult != 0) return cmpResult;

        // Compare ZalrolinPort
        cmpResult = ZalrolinPort.CompareTo(other.ZalrolinPort);
        if (cmpResult != 0) return cmpResult;

        // Compare PeerPublicCertificate
        bool thisPeerPublicCertificateIsNull = PeerPublicCertificate == null;
        bool otherPeerPublicCertificateIsNull = other.PeerPublicCertificate == null;
        cmpResult = thisPeerPublicCertificateIsNull.CompareTo(otherPeerPublicCertificateIsNull);
        if (cmpResult != 0) return cmpResult;
        // Reached only when both null flags agree; if this one is null the other is too, and as
        // the last field that makes the objects equal.
        if (thisPeerPublicCertificateIsNull) return 0; // then both are null
        // Both certificates are non-null here, so the string comparison cannot meet a null.
        cmpResult = PeerPublicCertificate.CompareTo(other.PeerPublicCertificate);
        if (cmpResult != 0) return cmpResult;

        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        int ret = 0;
        // Summing means swapping the PeerDataPort and PeerControlPort values gives the same hash;
        // a null certificate adds 0, and the sum wraps on overflow in an unchecked context.
        ret += PeerIp.GetHashCode();
        ret += PeerDataPort.GetHashCode();
        ret += PeerControlPort.GetHashCode();
        ret += ZcpPort.GetHashCode();
        ret += ZalrolinPort.GetHashCode();
        ret += PeerPublicCertificate == null ? 0 : PeerPublicCertificate.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("PeerIp="); 
        sb.Append(PeerIp.ToString()); 
        sb.Append(" ");

        sb.Append("PeerDataPort="); 
        sb.Append(PeerDataPort.ToString()); 
        sb.Append(" ");

        sb.Append("PeerControlPort="); 
        sb.Append(PeerControlPort.ToString()); 
        sb.Append(" ");

        sb.Append("ZcpPort="); 
        sb.Append(ZcpPort.ToString()); 
        sb.Append(" ");

        sb.Append("ZalrolinPort="); 
        sb.Append(ZalrolinPort.ToString()); 
        sb.Append(" ");

        sb.Append("PeerPublicCertificate="); 
        // The certificate text is never printed: NA marks null and **** marks any present value,
        // including an empty one.
        if (PeerPublicCertificate == null) { sb.Append("NA"); } else { sb.Append("****"); }
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        PeerIp  = RandomString(rand);
        // Next(0, int.MaxValue) yields 0 through int.MaxValue - 1, so random ports are never
        // negative.
        PeerDataPort = rand.Next(0, int.MaxValue);
        PeerControlPort = rand.Next(0, int.MaxValue);
        ZcpPort = rand.Next(0, int.MaxValue);
        ZalrolinPort = rand.Next(0, int.MaxValue);
        {
            // An odd draw makes the certificate present and an even draw makes it null.
            bool flagPeerPublicCertificate = rand.Next(0, int.MaxValue) % 2 != 0;
            if (flagPeerPublicCertificate)
            {
                PeerPublicCertificate = "";
                PeerPublicCertificate = RandomString(rand);
            }
            else
            {
                PeerPublicCertificate = null;
            }
        }

    }
} // class PeerVraNetworkSettingsV2_SR



// Based on SetPeerVraV2
public class      SetPeerVraV2_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    /// <summary>
    /// Same layout as SetPeerVra_SR except that the nested settings are the V2 type, so the written
    /// text differs only inside the nested object.
    /// </summary>
    public ulong            PeerRcmIdentifier                           { get; protected set; }
    public string           OwnersIdentifierGuid                        { get; protected set; }
    /// <summary>
    /// Shares the reference given to the constructor; SetRandom mutates these V2 settings in place,
    /// while Deserialize replaces them with a new instance.
    /// </summary>
    public PeerVraNetworkSettingsV2_SR PeerNetworkSettings              { get; protected set; }
    
    // Default Constructor
    //
    public SetPeerVraV2_SR   ()
    {
        PeerRcmIdentifier   = 0UL;
        OwnersIdentifierGuid = "";
        // The default V2 settings carry an empty IP, zero ports and a null certificate, so this
        // default object serializes without throwing.
        PeerNetworkSettings = new PeerVraNetworkSettingsV2_SR();
    }

    // Specific Constructor
    //
    public SetPeerVraV2_SR   (ulong peerRcmIdentifier, string ownersIdentifierGuid, PeerVraNetworkSettingsV2_SR peerNetworkSettings)
    {
        // No copy is taken, so later changes made through either reference to the settings object
        // show up in both holders.
        PeerRcmIdentifier   = peerRcmIdentifier;
        OwnersIdentifierGuid = ownersIdentifierGuid;
        PeerNetworkSettings = peerNetworkSettings;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        // For identifier 16 and GUID x the output starts <<10><"x"> and continues with the V2
        // settings text and the closing '>'.
        s.Write("<"); // start class

        // Serialize PeerRcmIdentifier
        s.Write(String.Format("<{0:X}>", PeerRcmIdentifier));

        // Serialize OwnersIdentifierGuid
        if (OwnersIdentifierGuid.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + OwnersIdentifierGuid);
        // The quote check above guards this verbatim write, since no escaping is done.
        s.Write("<\"" + OwnersIdentifierGuid + "\">");

        // Serialize PeerNetworkSettings
        PeerNetworkSettings.Serialize(s);

        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        // The end marker is consumed here, and the method returns before any field is read.
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize PeerRcmIdentifier
        ulong    tmpPeerRcmIdentifier = 0UL;
        // The order matches Serialize: identifier, quoted GUID, nested V2 settings, then the
        // closing bracket.
        DeserializeUlong(s, '*', out tmpPeerRcmIdentifier);
        PeerRcmIdentifier = tmpPeerRcmIdentifier;

        // Deserialize OwnersIdentifierGuid
        string   tmpOwnersIdentifierGuid = "";
        DeserializeString(s, '*', out tmpOwnersIdentifierGuid);
        OwnersIdentifierGuid = tmpOwnersIdentifierGuid;
 
        // Deserialize PeerNetworkSettings
        PeerVraNetworkSettingsV2_SR  tmpPeerNetworkSettings = new PeerVraNetworkSettingsV2_SR();
        // The nested object consumes its own brackets and optional certificate, so the next
        // character read must be this object's '>'.
        tmpPeerNetworkSettings.Deserialize(s, '*');
        PeerNetworkSettings = tmpPeerNetworkSettings;

        s.Read(charrr, 0, 1);
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        // Turns the false result for a leading '*' into a FormatException, since a top-level read
        // has no container to end.
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // Throws InvalidCastException for any other type, and NullReferenceException for null at
        // the first field access.
        SetPeerVraV2_SR other = (SetPeerVraV2_SR)o;

        // Compare PeerRcmIdentifier
        cmpResult = PeerRcmIdentifier.CompareTo(other.PeerRcmIdentifier);
        if (cmpResult != 0) return cmpResult;

        // Compare OwnersIdentifierGuid
        cmpResult = OwnersIdentifierGuid.CompareTo(other.OwnersIdentifierGuid);
        if (cmpResult != 0) return cmpResult;

        // Compare PeerNetworkSettings
        cmpResult = PeerNetworkSettings.CompareTo(other.PeerNetworkSettings);
        // The nested V2 comparison ends with its certificate nullness and content checks.
        if (cmpResult != 0) return cmpResult;


        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        int ret = 0;
        ret += PeerRcmIdentifier.GetHashCode();
        // OwnersIdentifierGuid must be non-null here; the nested hash already counts a null
        // certificate as 0.
        ret += OwnersIdentifierGuid.GetHashCode();
        ret += PeerNetworkSettings.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("PeerRcmIdentifier="); 
        sb.Append(PeerRcmIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append("OwnersIdentifierGuid="); 
        sb.Append(OwnersIdentifierGuid.ToString()); 
        sb.Append(" ");

        sb.Append("PeerNetworkSettings="); 
        // The nested V2 text masks its certificate, so this printout never shows certificate
        // content.
        sb.Append(PeerNetworkSettings.ToString()); 
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // The nested V2 settings also pick at random whether their certificate is null.
        PeerRcmIdentifier = NextUInt64(rand);
        OwnersIdentifierGuid = RandomString(rand);
        PeerNetworkSettings.SetRandom(rand);

    }
} // class SetPeerVraV2_SR



// Based on ChangePeerVra
public class      ChangePeerVra_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    /// <summary>
    /// Carries no owner GUID, so no quote check runs in this class itself; any quoted text comes
    /// from the nested settings.
    /// </summary>
    public ulong            PeerRcmIdentifier                           { get; protected set; }
    public PeerVraNetworkSettings_SR PeerNetworkSettings                { get; protected set; }
    
    // Default Constructor
    //
    public ChangePeerVra_SR   ()
    {
        PeerRcmIdentifier   = 0UL;
        // A default nested object means Serialize and CompareTo work right after construction.
        PeerNetworkSettings = new PeerVraNetworkSettings_SR();
    }

    // Specific Constructor
    //
    public ChangePeerVra_SR   (ulong peerRcmIdentifier, PeerVraNetworkSettings_SR peerNetworkSettings)
    {
        // Both values are stored as passed; a null settings object makes Serialize, CompareTo,
        // GetHashCode and ToString throw NullReferenceException.
        PeerRcmIdentifier   = peerRcmIdentifier;
        PeerNetworkSettings = peerNetworkSettings;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        // Output is the hex identifier field followed directly by the nested settings, e.g.
        // identifier 10 gives <<A> then the settings text and '>'.
        s.Write("<"); // start class

        // Serialize PeerRcmIdentifier
        s.Write(String.Format("<{0:X}>", PeerRcmIdentifier));

        // Serialize PeerNetworkSettings
        PeerNetworkSettings.Serialize(s);

        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        // Consumes one character and reports the caller's end marker as false before reading any
        // field.
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize PeerRcmIdentifier
        ulong    tmpPeerRcmIdentifier = 0UL;
        // The identifier is read first, matching the order Serialize writes.
        DeserializeUlong(s, '*', out tmpPeerRcmIdentifier);
        PeerRcmIdentifier = tmpPeerRcmIdentifier;
 
        // Deserialize PeerNetworkSettings
        PeerVraNetworkSettings_SR  tmpPeerNetworkSettings = new PeerVraNetworkSettings_SR();
        // A fresh nested object is filled and assigned afterwards, replacing rather than mutating
        // the previous settings.
        tmpPeerNetworkSettings.Deserialize(s, '*');
        PeerNetworkSettings = tmpPeerNetworkSettings;

        s.Read(charrr, 0, 1);
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // Throws InvalidCastException for any other type, and NullReferenceException for null at
        // the first field access.
        ChangePeerVra_SR other = (ChangePeerVra_SR)o;

        // Compare PeerRcmIdentifier
        cmpResult = PeerRcmIdentifier.CompareTo(other.PeerRcmIdentifier);
        if (cmpResult != 0) return cmpResult;

        // Compare PeerNetworkSettings
        cmpResult = PeerNetworkSettings.CompareTo(other.PeerNetworkSettings);
        // The nested comparison runs only when the identifiers are equal.
        if (cmpResult != 0) return cmpResult;


        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        int ret = 0;
        // Two terms: the identifier hash plus the nested settings hash, summed with unchecked
        // wraparound.
        ret += PeerRcmIdentifier.GetHashCode();
        ret += PeerNetworkSettings.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("PeerRcmIdentifier="); 
        sb.Append(PeerRcmIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append("PeerNetworkSettings="); 
        sb.Append(PeerNetworkSettings.ToString()); 
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // The identifier is replaced, while the nested settings are randomized in place.
        PeerRcmIdentifier = NextUInt64(rand);
        PeerNetworkSettings.SetRandom(rand);

    }
} // class ChangePeerVra_SR



// Based on ChangePeerVraV2
public class      ChangePeerVraV2_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    /// <summary>
    /// Same shape as ChangePeerVra_SR with V2 settings, so the certificate's presence flag and
    /// optional field appear inside the nested text.
    /// </summary>
    public ulong            PeerRcmIdentifier                           { get; protected set; }
    public PeerVraNetworkSettingsV2_SR PeerNetworkSettings              { get; protected set; }
    
    // Default Constructor
    //
    public ChangePeerVraV2_SR   ()
    {
        PeerRcmIdentifier   = 0UL;
        // Default V2 settings have a null certificate, so a default message writes the flag as
        // <0>.
        PeerNetworkSettings = new PeerVraNetworkSettingsV2_SR();
    }

    // Specific Constructor
    //
    public ChangePeerVraV2_SR   (ulong peerRcmIdentifier, PeerVraNetworkSettingsV2_SR peerNetworkSettings)
    {
        PeerRcmIdentifier   = peerRcmIdentifier;
        PeerNetworkSettings = peerNetworkSettings;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        // Identifier 10 with default V2 settings writes <<A><""><0><0><0><0><0>>.
        s.Write("<"); // start class

        // Serialize PeerRcmIdentifier
        s.Write(String.Format("<{0:X}>", PeerRcmIdentifier));

        // Serialize PeerNetworkSettings
        PeerNetworkSettings.Serialize(s);

        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize PeerRcmIdentifier
        ulong    tmpPeerRcmIdentifier = 0UL;
        // Identifier first, then the nested V2 object, then the closing '>' check.
        DeserializeUlong(s, '*', out tmpPeerRcmIdentifier);
        PeerRcmIdentifier = tmpPeerRcmIdentifier;
 
        // Deserialize PeerNetworkSettings
        PeerVraNetworkSettingsV2_SR  tmpPeerNetworkSettings = new PeerVraNetworkSettingsV2_SR();
        // The nested read consumes its own brackets and optional certificate before this object's
        // closing check.
        tmpPeerNetworkSettings.Deserialize(s, '*');
        PeerNetworkSettings = tmpPeerNetworkSettings;

        s.Read(charrr, 0, 1);
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        // A top-level read has no container, so a leading '*' is reported as a format error.
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // Throws InvalidCastException for any other type, and NullReferenceException for null at
        // the first field access.
        ChangePeerVraV2_SR other = (ChangePeerVraV2_SR)o;

        // Compare PeerRcmIdentifier
        cmpResult = PeerRcmIdentifier.CompareTo(other.PeerRcmIdentifier);
        if (cmpResult != 0) return cmpResult;

        // Compare PeerNetworkSettings
        cmpResult = PeerNetworkSettings.CompareTo(other.PeerNetworkSettings);
        if (cmpResult != 0) return cmpResult;


        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        int ret = 0;
        ret += PeerRcmIdentifier.GetHashCode();
        // A null certificate in the nested settings adds 0 to the sum.
        ret += PeerNetworkSettings.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("PeerRcmIdentifier="); 
        sb.Append(PeerRcmIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append("PeerNetworkSettings="); 
        // The nested V2 text masks the certificate, so this printout never shows certificate
        // content.
        sb.Append(PeerNetworkSettings.ToString()); 
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        PeerRcmIdentifier = NextUInt64(rand);
        // Randomizing in place means a settings instance shared through the constructor changes
        // for every holder.
        PeerNetworkSettings.SetRandom(rand);

    }
} // class ChangePeerVraV2_SR



// Based on DestroyPeerVra
public class      DestroyPeerVra_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    /// <summary>
    /// The only field; the whole message serializes as two nested bracket pairs, e.g. identifier 26
    /// gives &lt;&lt;1A&gt;&gt;.
    /// </summary>
    public ulong            PeerRcmIdentifier                           { get; protected set; }
    
    // Default Constructor
    //
    public DestroyPeerVra_SR   ()
    {
        PeerRcmIdentifier   = 0UL;
    }

    // Specific Constructor
    //
    public DestroyPeerVra_SR   (ulong peerRcmIdentifier)
    {
        // Any 64-bit value is accepted; nothing here checks the range.
        PeerRcmIdentifier   = peerRcmIdentifier;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        // With one field the text is the outer bracket, the hex field, then '>'.
        s.Write("<"); // start class

        // Serialize PeerRcmIdentifier
        s.Write(String.Format("<{0:X}>", PeerRcmIdentifier));


        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize PeerRcmIdentifier
        ulong    tmpPeerRcmIdentifier = 0UL;
        // Only one field sits between the brackets, so the very next character must be the closing
        // '>'.
        DeserializeUlong(s, '*', out tmpPeerRcmIdentifier);
        PeerRcmIdentifier = tmpPeerRcmIdentifier;

        s.Read(charrr, 0, 1);
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        // A leading '*' becomes a FormatException here rather than an end-of-sequence signal.
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // Throws InvalidCastException for any other type, and NullReferenceException for null at
        // the field access.
        DestroyPeerVra_SR other = (DestroyPeerVra_SR)o;

        // Compare PeerRcmIdentifier
        cmpResult = PeerRcmIdentifier.CompareTo(other.PeerRcmIdentifier);
        if (cmpResult != 0) return cmpResult;


        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        int ret = 0;
        // With one field the hash is just the identifier's hash.
        ret += PeerRcmIdentifier.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("PeerRcmIdentifier="); 
        // Printed in decimal, unlike the hex wire form: 26 prints as PeerRcmIdentifier=26.
        sb.Append(PeerRcmIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // NextUInt64 is an inherited helper; only the identifier changes.
        PeerRcmIdentifier = NextUInt64(rand);

    }
} // class DestroyPeerVra_SR



// Based on InitFullSync
public class      InitFullSync_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    /// <summary>
    /// Encoded like the peer identifiers, as a single uppercase hex field.
    /// </summary>
    public ulong            MirrorIdentifier                            { get; protected set; }
    
    // Default Constructor
    //
    public InitFullSync_SR   ()
    {
        MirrorIdentifier    = 0UL;
    }

    // Specific Constructor
    //
    public InitFullSync_SR   (ulong mirrorIdentifier)
    {
        MirrorIdentifier    = mirrorIdentifier;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        // The default identifier 0 writes <<0>>.
        s.Write("<"); // start class

        // Serialize MirrorIdentifier
        s.Write(String.Format("<{0:X}>", MirrorIdentifier));


        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        // The end marker is consumed, and false comes back before the identifier is read.
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize MirrorIdentifier
        ulong    tmpMirrorIdentifier = 0UL;
        // The only field, so the closing '>' must come right after it.
        DeserializeUlong(s, '*', out tmpMirrorIdentifier);
        MirrorIdentifier = tmpMirrorIdentifier;

        s.Read(charrr, 0, 1);
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        // A leading '*' is reported as a format error instead of an end of sequence.
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // Throws InvalidCastException for any other type, and NullReferenceException for null at
        // the field access.
        InitFullSync_SR other = (InitFullSync_SR)o;

        // Compare MirrorIdentifier
        cmpResult = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
        if (cmpResult != 0) return cmpResult;


        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        int ret = 0;
        // With one field the hash is just the identifier's hash.
        ret += MirrorIdentifier.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("MirrorIdentifier="); 
        // Printed in decimal, while Serialize writes hex.
        sb.Append(MirrorIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // Any 64-bit value may result, since nothing here limits the range.
        MirrorIdentifier = NextUInt64(rand);

    }
} // class InitFullSync_SR



// Based on SetCriticalCheckpoint
public class      SetCriticalCheckpoint_SR : BaseSerializable                                                                    // Please do not delete this comment - used by auto generation tool
{
    public ulong            MirrorIdentifier                            { get; protected set; }
    /// <summary>
    /// Written as &lt;1&gt; or &lt;0&gt; and read back with DeserializeBool; it sits between the
    /// two identifiers, so its position must not move.
    /// </summary>
    public bool             IsSet                                       { get; protected set; }
    public ulong            CheckpointIdentifier                        { get; protected set; }
    
    // Default Constructor
    //
    public SetCriticalCheckpoint_SR   ()
    {
        // Defaults describe an unset checkpoint with both identifiers 0, serialized as
        // <<0><0><0>>.
        MirrorIdentifier    = 0UL;
        IsSet               = false;
        CheckpointIdentifier = 0UL;
    }

    // Specific Constructor
    //
    public SetCriticalCheckpoint_SR   (ulong mirrorIdentifier, bool isSet, ulong checkpointIdentifier)
    {
        // isSet and checkpointIdentifier are stored independently; nothing here ties the
        // identifier's value to isSet.
        MirrorIdentifier    = mirrorIdentifier;
        IsSet               = isSet;
        CheckpointIdentifier = checkpointIdentifier;
    }

    // Serialization function
    //
    public override void Serialize(StreamWriter s)
    {
        // Mirror 1, set, checkpoint 255 writes <<1><1><FF>>.
        s.Write("<"); // start class

        // Serialize MirrorIdentifier
        s.Write(String.Format("<{0:X}>", MirrorIdentifier));

        // Serialize IsSet
        s.Write(String.Format("<{0:X}>", IsSet ? 1 : 0));

        // Serialize CheckpointIdentifier
        s.Write(String.Format("<{0:X}>", CheckpointIdentifier));


        s.Write(">"); // end class
    }

    // Deserialization function
    //
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] charrr = new char[2];
        s.Read(charrr, 0, 1);
        if (charrr[0] == containerEndChar)
        {
            return false;
        }

        if (charrr[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }

        // Deserialize MirrorIdentifier
        ulong    tmpMirrorIdentifier = 0UL;
        DeserializeUlong(s, '*', out tmpMirrorIdentifier);
        MirrorIdentifier = tmpMirrorIdentifier;

        // Deserialize IsSet
        bool     tmpIsSet = false;
        // The bool has its own helper, matching the 1/0 form that Serialize writes.
        DeserializeBool(s, '*', out tmpIsSet);
        IsSet = tmpIsSet;

        // Deserialize CheckpointIdentifier
        ulong    tmpCheckpointIdentifier = 0UL;
        // The checkpoint identifier is the last field, so the closing '>' check follows it
        // directly.
        DeserializeUlong(s, '*', out tmpCheckpointIdentifier);
        CheckpointIdentifier = tmpCheckpointIdentifier;

        s.Read(charrr, 0, 1);
        if (charrr[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }
        return true;
    }

    public override void Deserialize(StreamReader s)
    {
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // For Type Safe Serialization
    //
    public override int CompareTo(object o)
    {
        int cmpResult = 0;
        // Throws InvalidCastException for any other type, and NullReferenceException for null at
        // the first field access.
        SetCriticalCheckpoint_SR other = (SetCriticalCheckpoint_SR)o;

        // Compare MirrorIdentifier
        cmpResult = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
        if (cmpResult != 0) return cmpResult;

        // Compare IsSet
        cmpResult = IsSet.CompareTo(other.IsSet);
        // false orders before true, so for equal mirrors an unset checkpoint sorts first whatever
        // the checkpoint identifiers are.
        if (cmpResult != 0) return cmpResult;

        // Compare CheckpointIdentifier
        cmpResult = CheckpointIdentifier.CompareTo(other.CheckpointIdentifier);
        if (cmpResult != 0) return cmpResult;


        return 0;// classes are identical
    }

    public override bool Equals(object obj)
    {
        if (    obj == null
                || this.GetType() != obj.GetType()) // cannot be compared, GetType performs exact type match, we don't allow sub-types
        {
            return false;
        }
        return (CompareTo(obj) == 0);// classes are identical
    }

    public override int GetHashCode()
    {
        int ret = 0;
        ret += MirrorIdentifier.GetHashCode();
        ret += IsSet.GetHashCode();
        ret += CheckpointIdentifier.GetHashCode();
        return ret;
    }

    // For printing
    //
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("MirrorIdentifier="); 
        sb.Append(MirrorIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append("IsSet="); 
        // bool.ToString prints True or False, not the 1/0 wire form.
        sb.Append(IsSet.ToString()); 
        sb.Append(" ");

        sb.Append("CheckpointIdentifier="); 
        sb.Append(CheckpointIdentifier.ToString()); 
        sb.Append(" ");

        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        MirrorIdentifier = NextUInt64(rand);
        // Next(0, 2) returns 0 or 1; the byte cast keeps that value, and a nonzero result becomes
        // true.
        IsSet = (byte)rand.Next(0, 2) != 0;
        // Drawn independently of IsSet, so random objects can hold a nonzero checkpoint while
        // unset.
        CheckpointIdentifier = NextUInt64(rand);

    }
} // class SetCriticalCheckpoint_SR


} // namespace ValriTro.Serialization
