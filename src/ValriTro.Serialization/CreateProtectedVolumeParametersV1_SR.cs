/*
 * Describes one protected-volume request: an identifier, an owner string, two optional nested
 * location records, a size and three flags. It converts this to and from a bracketed text form.
 * Serialize writes the fields in a fixed order and Deserialize must read them in that same order.
 * Each optional record is preceded by a 0/1 presence marker. CompareTo walks the fields in the
 * same order, and Equals and GetHashCode build on it. SetRandom assigns every field and chooses at
 * random whether each optional record is present.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
public class CreateProtectedVolumeParametersV1_SR : BaseSerializable 
{
	// members
    public UInt64 VolumeIdentifier { get; protected set; }
    public string OwnersIdentifierGuid { get; protected set; }
    public DiskLocationParams_SR HypervisorDlp { get; protected set; }
    public AwsDiskParams_SR CloudDlp { get; protected set; }
    public bool IsRdm { get; protected set; }
    public UInt64 SizeInLb { get; protected set; }
    public bool IsOwner { get; protected set; }
    public bool IsNew { get; protected set; }
    

    // default constructor
    public CreateProtectedVolumeParametersV1_SR()
	{
    VolumeIdentifier = 0;
    OwnersIdentifierGuid = "";
    // Both optional records start null. Serialize writes a 0 marker for a null one, and CompareTo,
    // GetHashCode and ToString each handle null separately.
    HypervisorDlp = null;
    CloudDlp = null;
    IsRdm = false;
    SizeInLb = 0;
    IsOwner = false;
    IsNew = false;
    }
    

    // parameterized constructor
    public CreateProtectedVolumeParametersV1_SR(UInt64 volumeIdentifier, string ownersIdentifierGuid, DiskLocationParams_SR hypervisorDlp, AwsDiskParams_SR cloudDlp, bool isRdm, UInt64 sizeInLb, bool isOwner, bool isNew)
	{
    	VolumeIdentifier = volumeIdentifier;
    	OwnersIdentifierGuid = ownersIdentifierGuid;
    	HypervisorDlp = hypervisorDlp;
    	CloudDlp = cloudDlp;
    	IsRdm = isRdm;
    	SizeInLb = sizeInLb;
    	IsOwner = isOwner;
    	IsNew = isNew;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		s.Write("<");

        // Numbers are written in uppercase hex with no prefix: VolumeIdentifier 255 becomes <FF>,
        // and 0 becomes <0>.
        s.Write(string.Format("<{0:X}>", VolumeIdentifier));

        // There is no escaping of quotes, so a quote in the owner string is refused after '<' and
        // the identifier are already written.
        if (this.OwnersIdentifierGuid.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + this.OwnersIdentifierGuid);
        s.Write("<\"" + this.OwnersIdentifierGuid + "\">");

		{
			// A null record is written as <0> with nothing after it. A present one is written as
			// <1> followed by its own bracketed form, e.g. <1><<<"u1"><"u2">><0><2>> for ids
			// u1/u2, controller 0 and unit 2.
			int nullPtrIndicator = HypervisorDlp == null ? 0 : 1;
			s.Write(string.Format("<{0:X}>", nullPtrIndicator));
			if (nullPtrIndicator != 0)
			{
				HypervisorDlp.Serialize(s);
			}
		}


		{
			int nullPtrIndicator = CloudDlp == null ? 0 : 1;
			s.Write(string.Format("<{0:X}>", nullPtrIndicator));
			if (nullPtrIndicator != 0)
			{
				CloudDlp.Serialize(s);
			}
		}

        // Booleans go out as <1> or <0>, the same shape as the presence markers.
        s.Write(string.Format("<{0:X}>", IsRdm ? 1 : 0));

        s.Write(string.Format("<{0:X}>", SizeInLb));

        s.Write(string.Format("<{0:X}>", IsOwner ? 1 : 0));

        s.Write(string.Format("<{0:X}>", IsNew ? 1 : 0));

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

	    // Each read below matches a write in Serialize by position, so adding or reordering a
	    // field needs the same change on both sides.
	    UInt64 VolumeIdentifierVal = 0;
		BaseSerializable.DeserializeUlong(s, '*', out VolumeIdentifierVal);
		VolumeIdentifier = VolumeIdentifierVal;

		string OwnersIdentifierGuidVal = "";
		BaseSerializable.DeserializeString(s, '*', out OwnersIdentifierGuidVal);
		OwnersIdentifierGuid = OwnersIdentifierGuidVal;

		int HypervisorDlpValNullIndicator;
		// Any nonzero marker means a nested record follows. Zero leaves the property as it was,
		// which is null on a freshly built instance.
		BaseSerializable.DeserializeInt(s, '*', out HypervisorDlpValNullIndicator);
		if (HypervisorDlpValNullIndicator != 0)
		{
			HypervisorDlp = new DiskLocationParams_SR();
			DiskLocationParams_SR HypervisorDlpVal = new DiskLocationParams_SR();
			HypervisorDlpVal.Deserialize(s, '*');
			HypervisorDlp = HypervisorDlpVal;
		}

		int CloudDlpValNullIndicator;
		// Same presence-marker rule as for HypervisorDlp, read in the position Serialize writes
		// it.
		BaseSerializable.DeserializeInt(s, '*', out CloudDlpValNullIndicator);
		if (CloudDlpValNullIndicator != 0)
		{
			CloudDlp = new AwsDiskParams_SR();
			AwsDiskParams_SR CloudDlpVal = new AwsDiskParams_SR();
			CloudDlpVal.Deserialize(s, '*');
			CloudDlp = CloudDlpVal;
		}

	    bool IsRdmVal = false;
		BaseSerializable.DeserializeBool(s, '*', out IsRdmVal);
		IsRdm = IsRdmVal;

	    UInt64 SizeInLbVal = 0;
		BaseSerializable.DeserializeUlong(s, '*', out SizeInLbVal);
		SizeInLb = SizeInLbVal;

	    bool IsOwnerVal = false;
		BaseSerializable.DeserializeBool(s, '*', out IsOwnerVal);
		IsOwner = IsOwnerVal;

	    bool IsNewVal = false;
		BaseSerializable.DeserializeBool(s, '*', out IsNewVal);
		IsNew = IsNewVal;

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

        CreateProtectedVolumeParametersV1_SR other = (CreateProtectedVolumeParametersV1_SR)o;

        t = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
        if (t != 0) return t;

        t = OwnersIdentifierGuid.CompareTo(other.OwnersIdentifierGuid);
        if (t != 0) return t;

        {
            bool HypervisorDlpIsNull = HypervisorDlp == null;
            bool otherHypervisorDlpIsNull = other.HypervisorDlp == null;
            // The null flags are compared first, and false sorts before true. So a record with
            // HypervisorDlp set orders before one where it is null, and two nulls count as equal
            // here and comparison moves on.
            t = HypervisorDlpIsNull.CompareTo(otherHypervisorDlpIsNull);
			if (t != 0) return t;			
			if (!HypervisorDlpIsNull)
			{
				// Only reached when both are non-null, since the null flags already matched.
				t = HypervisorDlp.CompareTo(other.HypervisorDlp);
				if (t != 0) return t;
			}
		}

        {
            bool CloudDlpIsNull = CloudDlp == null;
            bool otherCloudDlpIsNull = other.CloudDlp == null;
            // Same null-first rule as above, applied to CloudDlp.
            t = CloudDlpIsNull.CompareTo(otherCloudDlpIsNull);
			if (t != 0) return t;			
			if (!CloudDlpIsNull)
			{
				t = CloudDlp.CompareTo(other.CloudDlp);
				if (t != 0) return t;
			}
		}

        t = IsRdm.CompareTo(other.IsRdm);
        if (t != 0) return t;

        t = SizeInLb.CompareTo(other.SizeInLb);
        if (t != 0) return t;

        t = IsOwner.CompareTo(other.IsOwner);
        if (t != 0) return t;

        t = IsNew.CompareTo(other.IsNew);
        if (t != 0) return t;

        return 0;
    }

    public override bool Equals(Object obj)
    {
       if(obj == null || GetType() != obj.GetType()) {
           return false;
        }
        
        // CompareTo returning 0 is the equality rule, so all eight fields must match, with nested
        // records compared field by field.
        return CompareTo(obj) == 0;
    }

    public override int GetHashCode()
    {
        int hash = 0;

        // Field hashes are summed, and a null record adds 0. Objects that compare equal have equal
        // fields and therefore the same sum.
        hash += VolumeIdentifier.GetHashCode();
        hash += OwnersIdentifierGuid.GetHashCode();
        hash += HypervisorDlp == null ? 0 : HypervisorDlp.GetHashCode();
        hash += CloudDlp == null ? 0 : CloudDlp.GetHashCode();
        hash += IsRdm.GetHashCode();
        hash += SizeInLb.GetHashCode();
        hash += IsOwner.GetHashCode();
        hash += IsNew.GetHashCode();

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

        sb.Append("HypervisorDlp=");
        // A null record shows as NA. Numbers appear in decimal here, unlike the hex of Serialize,
        // so this text differs from the serialized form.
        if (HypervisorDlp == null)
        {
            sb.Append("NA");
        }
        else
        {
            sb.Append(HypervisorDlp.ToString());
        }
        sb.Append(" ");

        sb.Append("CloudDlp=");
        if (CloudDlp == null)
        {
            sb.Append("NA");
        }
        else
        {
            sb.Append(CloudDlp.ToString());
        }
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

        sb.Append("IsNew=");
        sb.Append(IsNew.ToString());
        sb.Append(" ");


        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        VolumeIdentifier = NextUInt64(rand);
        OwnersIdentifierGuid = RandomString(rand);
        // Each optional record is present when the random value is odd, and is otherwise set to
        // null.
        bool HypervisorDlpIsNotNull = rand.Next(0, int.MaxValue) % 2 != 0;
        if( HypervisorDlpIsNotNull )
        {
            HypervisorDlp = new DiskLocationParams_SR();
            HypervisorDlp.SetRandom(rand);
        }
else
        {
            HypervisorDlp = null;
        }
        bool CloudDlpIsNotNull = rand.Next(0, int.MaxValue) % 2 != 0;
        if( CloudDlpIsNotNull )
        {
            CloudDlp = new AwsDiskParams_SR();
            CloudDlp.SetRandom(rand);
        }
else
        {
            CloudDlp = null;
        }
        IsRdm = (byte)rand.Next(0, 1) != 0;
        SizeInLb = NextUInt64(rand);
        IsOwner = (byte)rand.Next(0, 1) != 0;
        IsNew = (byte)rand.Next(0, 1) != 0;
    }
    
}

}
