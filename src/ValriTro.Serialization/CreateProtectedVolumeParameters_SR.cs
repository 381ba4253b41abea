/*
 * Describes a protected-volume request with one required disk-location record. It converts the
 * request to and from a bracketed text form in a fixed field order: identifier, owner string,
 * location, RDM flag, size, owner flag. Deserialize reads in the order Serialize writes, and
 * CompareTo walks the same order, so Equals and GetHashCode follow the same fields. Dlp has no
 * presence marker. It must be non-null whenever the object is serialized, compared, hashed or
 * printed.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
public class CreateProtectedVolumeParameters_SR : BaseSerializable 
{
	// members
    public UInt64 VolumeIdentifier { get; protected set; }
    public string OwnersIdentifierGuid { get; protected set; }
    public DiskLocationParams_SR Dlp { get; protected set; }
    public bool IsRdm { get; protected set; }
    public UInt64 SizeInLb { get; protected set; }
    public bool IsOwner { get; protected set; }
    

    // default constructor
    public CreateProtectedVolumeParameters_SR()
	{
    VolumeIdentifier = 0;
    OwnersIdentifierGuid = "";
    // Dlp is created here so that SetRandom, which fills the existing record in place, and the
    // other members have an instance to work on.
    Dlp = new DiskLocationParams_SR();
    IsRdm = false;
    SizeInLb = 0;
    IsOwner = false;
    }
    

    // parameterized constructor
    public CreateProtectedVolumeParameters_SR(UInt64 volumeIdentifier, string ownersIdentifierGuid, DiskLocationParams_SR dlp, bool isRdm, UInt64 sizeInLb, bool isOwner)
	{
    	VolumeIdentifier = volumeIdentifier;
    	OwnersIdentifierGuid = ownersIdentifierGuid;
    	Dlp = dlp;
    	IsRdm = isRdm;
    	SizeInLb = sizeInLb;
    	IsOwner = isOwner;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		s.Write("<");

        // Example: VolumeIdentifier 26 is written <1A>; SizeInLb below is hex as well.
        s.Write(string.Format("<{0:X}>", VolumeIdentifier));

        // Quotes are not escaped, so a quote in the owner string is refused; '<' and the
        // identifier are already written at that point.
        if (this.OwnersIdentifierGuid.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + this.OwnersIdentifierGuid);
        s.Write("<\"" + this.OwnersIdentifierGuid + "\">");

        // Dlp is written inline with no marker, so a null Dlp throws here after the earlier fields
        // are already on the stream.
        Dlp.Serialize(s);

        s.Write(string.Format("<{0:X}>", IsRdm ? 1 : 0));

        s.Write(string.Format("<{0:X}>", SizeInLb));

        s.Write(string.Format("<{0:X}>", IsOwner ? 1 : 0));

		s.Write(">");

    }
    
    

    // serializes from a stream
    public bool Deserialize(StreamReader s, char containerEndChar)
    {

		char[] szBuff = new char[2];

		s.Read(szBuff, 0, 1);
		if (szBuff[0] == containerEndChar)
		{
			return false;
		}

		if (szBuff[0] != '<')
		{
			throw new FormatException("class serialization does not start with '<'");
		}

	    UInt64 VolumeIdentifierVal = 0;
		BaseSerializable.DeserializeUlong(s, '*', out VolumeIdentifierVal);
		VolumeIdentifier = VolumeIdentifierVal;

		string OwnersIdentifierGuidVal = "";
		BaseSerializable.DeserializeString(s, '*', out OwnersIdentifierGuidVal);
		OwnersIdentifierGuid = OwnersIdentifierGuidVal;

		// A new record is built for each read and replaces Dlp, so the instance from the
		// constructor is discarded.
		DiskLocationParams_SR DlpVal = new DiskLocationParams_SR();
		DlpVal.Deserialize(s, '*');
	    Dlp = DlpVal;

	    bool IsRdmVal = false;
		BaseSerializable.DeserializeBool(s, '*', out IsRdmVal);
		IsRdm = IsRdmVal;

	    UInt64 SizeInLbVal = 0;
		BaseSerializable.DeserializeUlong(s, '*', out SizeInLbVal);
		SizeInLb = SizeInLbVal;

	    bool IsOwnerVal = false;
		BaseSerializable.DeserializeBool(s, '*', out IsOwnerVal);
		IsOwner = IsOwnerVal;

		s.Read(szBuff, 0, 1);
		if (szBuff[0] != '>')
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

    public override int CompareTo(object o)
    {
        int t;

        // The cast throws InvalidCastException for another type; Equals checks the type first.
        CreateProtectedVolumeParameters_SR other = (CreateProtectedVolumeParameters_SR)o;

        t = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
        if (t != 0) return t;

        t = OwnersIdentifierGuid.CompareTo(other.OwnersIdentifierGuid);
        if (t != 0) return t;

        // Dlp is compared field by field inside DiskLocationParams_SR, so two separate but equal
        // location records count as equal.
        t = Dlp.CompareTo(other.Dlp);
        if (t != 0) return t;

        t = IsRdm.CompareTo(other.IsRdm);
        if (t != 0) return t;

        t = SizeInLb.CompareTo(other.SizeInLb);
        if (t != 0) return t;

        t = IsOwner.CompareTo(other.IsOwner);
        if (t != 0) return t;

        return 0;
    }

    public override bool Equals(Object obj)
    {
       if(obj == null || GetType() != obj.GetType()) {
           return false;
        }
        
        return CompareTo(obj) == 0;
    }

    public override int GetHashCode()
    {
        int hash = 0;

        hash += VolumeIdentifier.GetHashCode();
        // Field hashes are summed, so objects equal under CompareTo give the same total.
        hash += OwnersIdentifierGuid.GetHashCode();
        hash += Dlp.GetHashCode();
        hash += IsRdm.GetHashCode();
        hash += SizeInLb.GetHashCode();
        hash += IsOwner.GetHashCode();

        return hash;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("VolumeIdentifier=");
        sb.Append(VolumeIdentifier.ToString());
        sb.Append(" ");

        sb.Append("OwnersIdentifierGuid=");
        sb.Append(OwnersIdentifierGuid.ToString());
        sb.Append(" ");

        sb.Append("Dlp=");
        // The nested record prints through its own ToString, with numbers in decimal rather than
        // the hex Serialize uses.
        sb.Append(Dlp.ToString());
        sb.Append(" ");

        sb.Append("IsRdm=");
        sb.Append(IsRdm.ToString());
        sb.Append(" ");

        sb.Append("SizeInLb=");
        sb.Append(SizeInLb.ToString());
        sb.Append(" ");

        sb.Append("IsOwner=");
        sb.Append(IsOwner.ToString());
        sb.Append(" ");


        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        VolumeIdentifier = NextUInt64(rand);
        OwnersIdentifierGuid = RandomString(rand);
        // Fills the existing Dlp in place rather than replacing it, which needs the instance made
        // by the default constructor.
        Dlp.SetRandom(rand);
        IsRdm = (byte)rand.Next(0, 1) != 0;
        SizeInLb = NextUInt64(rand);
        IsOwner = (byte)rand.Next(0, 1) != 0;
    }
    
}

}
