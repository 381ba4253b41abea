/*
 * Locates a disk by a VM identifier record and two unsigned numbers, Controller and UnitNumber,
 * and converts this to and from the bracketed text form. The nested VmUuids record is written
 * inline first, then both numbers in hex, and Deserialize reads them back in that order.
 * Comparison runs VmUuids, then Controller, then UnitNumber. Equals and GetHashCode rest on the
 * same three members.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
public class DiskLocationParams_SR : BaseSerializable 
{
	// members
    public VmUuids_SR VmUuids { get; protected set; }
    public UInt32 Controller { get; protected set; }
    public UInt32 UnitNumber { get; protected set; }
    

    // default constructor
    public DiskLocationParams_SR()
	{
    // VmUuids starts as an empty record so SetRandom and the other members can use it without a
    // null check.
    VmUuids = new VmUuids_SR();
    Controller = 0;
    UnitNumber = 0;
    }
    

    // parameterized constructor
    public DiskLocationParams_SR(VmUuids_SR vmUuids, UInt32 controller, UInt32 unitNumber)
	{
    	VmUuids = vmUuids;
    	Controller = controller;
    	UnitNumber = unitNumber;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		s.Write("<");

        // The nested record has no presence marker, so VmUuids must be non-null here.
        VmUuids.Serialize(s);

        // Example: Controller 0 and UnitNumber 15 are written <0><F>; with empty ids the whole
        // record is <<<""><"">><0><F>>.
        s.Write(string.Format("<{0:X}>", Controller));

        s.Write(string.Format("<{0:X}>", UnitNumber));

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

		VmUuids_SR VmUuidsVal = new VmUuids_SR();
		// A fresh VmUuids_SR is read and swapped in, so no value from the old record survives.
		VmUuidsVal.Deserialize(s, '*');
	    VmUuids = VmUuidsVal;

	    UInt32 ControllerVal = 0;
		BaseSerializable.DeserializeUint(s, '*', out ControllerVal);
		Controller = ControllerVal;

	    UInt32 UnitNumberVal = 0;
		BaseSerializable.DeserializeUint(s, '*', out UnitNumberVal);
		UnitNumber = UnitNumberVal;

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

        DiskLocationParams_SR other = (DiskLocationParams_SR)o;

        // VmUuids is compared first, so disks on different VMs are ordered by their ids before
        // controller or unit number matter.
        t = VmUuids.CompareTo(other.VmUuids);
        if (t != 0) return t;

        t = Controller.CompareTo(other.Controller);
        if (t != 0) return t;

        t = UnitNumber.CompareTo(other.UnitNumber);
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

        // The three hashes are summed, so objects equal under CompareTo get the same hash.
        hash += VmUuids.GetHashCode();
        hash += Controller.GetHashCode();
        hash += UnitNumber.GetHashCode();

        return hash;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("VmUuids=");
        sb.Append(VmUuids.ToString());
        sb.Append(" ");

        sb.Append("Controller=");
        sb.Append(Controller.ToString());
        sb.Append(" ");

        sb.Append("UnitNumber=");
        sb.Append(UnitNumber.ToString());
        sb.Append(" ");


        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // Fills the existing VmUuids in place rather than replacing it.
        VmUuids.SetRandom(rand);
        Controller = NextUInt32(rand);
        UnitNumber = NextUInt32(rand);
    }
    
}

}
