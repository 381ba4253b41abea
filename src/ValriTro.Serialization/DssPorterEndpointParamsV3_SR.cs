/*
 * Describes one endpoint of a porter: a type value plus five optional parameter objects, each of
 * which may be null. Serialize writes "<", the type as hex, then for each optional member a "<1>"
 * or "<0>" presence flag followed by that member's own text only when the flag is 1, and then ">".
 * Deserialize reads that stream back in the same order, using each flag to decide whether to build
 * and read the member. CompareTo orders by type, then by each member, treating null against
 * non-null as a difference. GetHashCode and ToString skip nulls, and SetRandom leaves each member
 * null about half the time.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
public class DssPorterEndpointParamsV3_SR : BaseSerializable
{
	public DssPorterEndpointParamsType_SR EndpointParamsType { get; protected set; }
	public PorterEndpointParamsView_SR ViewParams { get; protected set; }
	public PorterEndpointParamsDomDisk_SR DomDiskParams { get; protected set; }
	public PorterEndpointParamsVraRestore_SR RestoreParams { get; protected set; }
	public PorterEndpointParamsTest_SR TestParams { get; protected set; }
	public PorterEndpointParamsMbpoDomDiskV2_SR DomDiskMbpoParams { get; protected set; }

	/// <summary>
	/// A default instance has the marked invalid type and no optional members. Serialize therefore
	/// writes the type followed by five "&lt;0&gt;" flags and nothing else.
	/// </summary>
	public DssPorterEndpointParamsV3_SR()
	{
		EndpointParamsType = DssPorterEndpointParamsType_SR.DSS_ENDPOINT_PARAMS_TYPE_FIRST_INVALID; // invalid value
		ViewParams = null;
		DomDiskParams = null;
		RestoreParams = null;
		TestParams = null;
		DomDiskMbpoParams = null;
	}

	/// <summary>
	/// Any combination of nulls is accepted here. No check ties the type value to which member is
	/// present.
	/// </summary>
	public DssPorterEndpointParamsV3_SR(DssPorterEndpointParamsType_SR endpointParamsType, PorterEndpointParamsView_SR viewParams, PorterEndpointParamsDomDisk_SR domDiskParams, PorterEndpointParamsVraRestore_SR restoreParams, PorterEndpointParamsTest_SR testParams, PorterEndpointParamsMbpoDomDiskV2_SR domDiskMbpoParams)
	{
		EndpointParamsType = endpointParamsType;
		ViewParams = viewParams;
		DomDiskParams = domDiskParams;
		RestoreParams = restoreParams;
		TestParams = testParams;
		DomDiskMbpoParams = domDiskMbpoParams;
	}
	
	public override void Serialize(StreamWriter s)
	{
		s.Write("<"); // beginning of container for the class members.
		// The enum is written through its int value. For example, a type whose value is 10 appears
		// as "<A>".
		s.Write(string.Format("<{0:X}>", (int)EndpointParamsType));
		// The flag and the body must stay adjacent. For example, type 10 with only ViewParams set
		// serializes as "<<A><1>", then the view text, then "<0><0><0><0>>".
		int isViewParamsNotNull = (ViewParams == null) ? 0 : 1;
		s.Write(string.Format("<{0:X}>", isViewParamsNotNull)); // to mark if it's null so it will be not be serialized
		if (isViewParamsNotNull == 1) ViewParams.Serialize(s);
		int isDomDiskParamsNotNull = (DomDiskParams == null) ? 0 : 1;
		s.Write(string.Format("<{0:X}>", isDomDiskParamsNotNull)); // to mark if it's null so it will be not be serialized
		if (isDomDiskParamsNotNull == 1) DomDiskParams.Serialize(s);
		int isRestoreParamsNotNull = (RestoreParams == null) ? 0 : 1;
		s.Write(string.Format("<{0:X}>", isRestoreParamsNotNull)); // to mark if it's null so it will be not be serialized
		if (isRestoreParamsNotNull == 1) RestoreParams.Serialize(s);
		int isTestParamsNotNull = (TestParams == null) ? 0 : 1;
		s.Write(string.Format("<{0:X}>", isTestParamsNotNull)); // to mark if it's null so it will be not be serialized
		if (isTestParamsNotNull == 1) TestParams.Serialize(s);
		int isDomDiskMbpoParamsNotNull = (DomDiskMbpoParams == null) ? 0 : 1;
		s.Write(string.Format("<{0:X}>", isDomDiskMbpoParamsNotNull)); // to mark if it's null so it will be not be serialized
		if (isDomDiskMbpoParamsNotNull == 1) DomDiskMbpoParams.Serialize(s);
		s.Write(">"); // end of container for the class members.
    }
    
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
		char[] charBuf = new char[2];
    	
    	s.Read(charBuf, 0, 1);
    	if (charBuf[0] == containerEndChar) return false; // we've reached the end of the container (collection or array) which contains the current serialized item.
    	if (charBuf[0] != '<') throw new FormatException("class serialization does not start with '<'");

		// The read order must mirror Serialize exactly: the type, then for each member a flag
		// followed by an optional body.
		DssPorterEndpointParamsType_SR value_EndpointParamsType;
		DeserializeEnum<DssPorterEndpointParamsType_SR>(s, '*', out value_EndpointParamsType);
		EndpointParamsType = value_EndpointParamsType;
		int isnull_ViewParams;
		DeserializeInt(s, '*', out isnull_ViewParams);
		// Any non-zero flag counts as present. When the flag is 0, the property is left as it was,
		// which on a fresh instance means null.
		if (isnull_ViewParams != 0)
		{
			ViewParams = new PorterEndpointParamsView_SR();
			var value_ViewParams = new PorterEndpointParamsView_SR();
			value_ViewParams.Deserialize(s, '*');
			ViewParams = value_ViewParams;
		}
		int isnull_DomDiskParams;
		DeserializeInt(s, '*', out isnull_DomDiskParams);
		if (isnull_DomDiskParams != 0)
		{
			DomDiskParams = new PorterEndpointParamsDomDisk_SR();
			var value_DomDiskParams = new PorterEndpointParamsDomDisk_SR();
			value_DomDiskParams.Deserialize(s, '*');
			DomDiskParams = value_DomDiskParams;
		}
		int isnull_RestoreParams;
		DeserializeInt(s, '*', out isnull_RestoreParams);
		if (isnull_RestoreParams != 0)
		{
			RestoreParams = new PorterEndpointParamsVraRestore_SR();
			var value_RestoreParams = new PorterEndpointParamsVraRestore_SR();
			value_RestoreParams.Deserialize(s, '*');
			RestoreParams = value_RestoreParams;
		}
		int isnull_TestParams;
		DeserializeInt(s, '*', out isnull_TestParams);
		if (isnull_TestParams != 0)
		{
			TestParams = new PorterEndpointParamsTest_SR();
			var value_TestParams = new PorterEndpointParamsTest_SR();
			value_TestParams.Deserialize(s, '*');
			TestParams = value_TestParams;
		}
		int isnull_DomDiskMbpoParams;
		DeserializeInt(s, '*', out isnull_DomDiskMbpoParams);
		if (isnull_DomDiskMbpoParams != 0)
		{
			DomDiskMbpoParams = new PorterEndpointParamsMbpoDomDiskV2_SR();
			var value_DomDiskMbpoParams = new PorterEndpointParamsMbpoDomDiskV2_SR();
			value_DomDiskMbpoParams.Deserialize(s, '*');
			DomDiskMbpoParams = value_DomDiskMbpoParams;
		}

    	s.Read(charBuf, 0, 1);
    	if (charBuf[0] != '>') throw new FormatException("class serialization does not end with '>'");
    	return true;
    }
    
    public override void Deserialize(StreamReader s)
    {
    	// With '*' as the end marker, a stream that opens with '*' fails here instead of yielding
    	// an empty object.
    	if (Deserialize(s, '*') == false) throw new System.FormatException("main class deserialization failed");
    }

	public override int CompareTo(object o)
    {
    	int cmp;
    	// The type decides first. Then each optional member is compared in declaration order, and
    	// the first difference is returned.
    	var obj = (DssPorterEndpointParamsV3_SR)o;

		cmp = EndpointParamsType.CompareTo(obj.EndpointParamsType);
		if (cmp != 0) return cmp;
		
		// check if both are null or not null
		bool notnull_ViewParams, notnull_objViewParams;
		int comparenn;
		
		// Despite the variable names, these flags are true when the member is null. Because false
		// sorts before true, a present member orders before a null one: this non-null against obj
		// null gives false.CompareTo(true) = -1.
		notnull_ViewParams = (ViewParams == null);
		notnull_objViewParams = (obj.ViewParams == null);
		comparenn = notnull_ViewParams.CompareTo(notnull_objViewParams);
		if (comparenn != 0) return comparenn;
		// The nested comparison runs only when both sides are non-null, so no null is ever
		// dereferenced here.
		if (!notnull_ViewParams)
		{
			cmp = ViewParams.CompareTo(obj.ViewParams);
			if (cmp != 0) return cmp;
		}
		
		// check if both are null or not null
		bool notnull_DomDiskParams, notnull_objDomDiskParams;
		
		notnull_DomDiskParams = (DomDiskParams == null);
		notnull_objDomDiskParams = (obj.DomDiskParams == null);
		comparenn = notnull_DomDiskParams.CompareTo(notnull_objDomDiskParams);
		if (comparenn != 0) return comparenn;
		if (!notnull_DomDiskParams)
		{
			cmp = DomDiskParams.CompareTo(obj.DomDiskParams);
			if (cmp != 0) return cmp;
		}
		
		// check if both are null or not null
		bool notnull_RestoreParams, notnull_objRestoreParams;
		
		notnull_RestoreParams = (RestoreParams == null);
		notnull_objRestoreParams = (obj.RestoreParams == null);
		comparenn = notnull_RestoreParams.CompareTo(notnull_objRestoreParams);
		if (comparenn != 0) return comparenn;
		if (!notnull_RestoreParams)
		{
			cmp = RestoreParams.CompareTo(obj.RestoreParams);
			if (cmp != 0) return cmp;
		}
		
		// check if both are null or not null
		bool notnull_TestParams, notnull_objTestParams;
		
		notnull_TestParams = (TestParams == null);
		notnull_objTestParams = (obj.TestParams == null);
		comparenn = notnull_TestParams.CompareTo(notnull_objTestParams);
		if (comparenn != 0) return comparenn;
		if (!notnull_TestParams)
		{
			cmp = TestParams.CompareTo(obj.TestParams);
			if (cmp != 0) return cmp;
		}
		
		// check if both are null or not null
		bool notnull_DomDiskMbpoParams, notnull_objDomDiskMbpoParams;
		
		notnull_DomDiskMbpoParams = (DomDiskMbpoParams == null);
		notnull_objDomDiskMbpoParams = (obj.DomDiskMbpoParams == null);
		comparenn = notnull_DomDiskMbpoParams.CompareTo(notnull_objDomDiskMbpoParams);
		if (comparenn != 0) return comparenn;
		if (!notnull_DomDiskMbpoParams)
		{
			cmp = DomDiskMbpoParams.CompareTo(obj.DomDiskMbpoParams);
			if (cmp != 0) return cmp;
		}
		return 0;
    }

	public override bool Equals(Object obj)
	{
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		
		return (CompareTo(obj) == 0);
	}

	public override int GetHashCode()
	{
		int hash = 0;
		hash += this.EndpointParamsType.GetHashCode();
		// A null member adds nothing to the sum, so an object with only the type set hashes to the
		// type's hash alone.
		if (this.ViewParams != null) hash += this.ViewParams.GetHashCode();
		if (this.DomDiskParams != null) hash += this.DomDiskParams.GetHashCode();
		if (this.RestoreParams != null) hash += this.RestoreParams.GetHashCode();
		if (this.TestParams != null) hash += this.TestParams.GetHashCode();
		if (this.DomDiskMbpoParams != null) hash += this.DomDiskMbpoParams.GetHashCode();
		return hash;
	}

	public override String ToString()
	{
		System.Text.StringBuilder sb = new StringBuilder();
		sb.Append("<");
		sb.Append("EndpointParamsType=");
		sb.Append(EndpointParamsType.ToString());
		sb.Append(" ");
		sb.Append("ViewParams=");
		// A null member is printed as "NA" rather than omitted, so every member name always
		// appears.
		if (ViewParams == null)
			sb.Append("NA");
		else
			sb.Append(ViewParams.ToString());
		sb.Append(" ");
		sb.Append("DomDiskParams=");
		if (DomDiskParams == null)
			sb.Append("NA");
		else
			sb.Append(DomDiskParams.ToString());
		sb.Append(" ");
		sb.Append("RestoreParams=");
		if (RestoreParams == null)
			sb.Append("NA");
		else
			sb.Append(RestoreParams.ToString());
		sb.Append(" ");
		sb.Append("TestParams=");
		if (TestParams == null)
			sb.Append("NA");
		else
			sb.Append(TestParams.ToString());
		sb.Append(" ");
		sb.Append("DomDiskMbpoParams=");
		if (DomDiskMbpoParams == null)
			sb.Append("NA");
		else
			sb.Append(DomDiskMbpoParams.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand)
	{
		// The value is drawn from 0 to 99 and cast directly. It may not match any named member of
		// the enum.
		EndpointParamsType = (DssPorterEndpointParamsType_SR)(rand.Next(0, 100));

		// The parity of a random draw decides presence, so each member is null about half the
		// time. The draws happen in a fixed order, so a seeded Random reproduces the same object.
		bool notnull_ViewParams = (rand.Next(0, Int32.MaxValue) % 2 != 0); // to randomly create a null reference sometimes.
		if (notnull_ViewParams)
		{
			ViewParams = new PorterEndpointParamsView_SR();
			ViewParams.SetRandom(rand);
		}
		else
		{
			ViewParams = null;
		}

		bool notnull_DomDiskParams = (rand.Next(0, Int32.MaxValue) % 2 != 0); // to randomly create a null reference sometimes.
		if (notnull_DomDiskParams)
		{
			DomDiskParams = new PorterEndpointParamsDomDisk_SR();
			DomDiskParams.SetRandom(rand);
		}
		else
		{
			DomDiskParams = null;
		}

		bool notnull_RestoreParams = (rand.Next(0, Int32.MaxValue) % 2 != 0); // to randomly create a null reference sometimes.
		if (notnull_RestoreParams)
		{
			RestoreParams = new PorterEndpointParamsVraRestore_SR();
			RestoreParams.SetRandom(rand);
		}
		else
		{
			RestoreParams = null;
		}

		bool notnull_TestParams = (rand.Next(0, Int32.MaxValue) % 2 != 0); // to randomly create a null reference sometimes.
		if (notnull_TestParams)
		{
			TestParams = new PorterEndpointParamsTest_SR();
			TestParams.SetRandom(rand);
		}
		else
		{
			TestParams = null;
		}

		bool notnull_DomDiskMbpoParams = (rand.Next(0, Int32.MaxValue) % 2 != 0); // to randomly create a null reference sometimes.
		if (notnull_DomDiskMbpoParams)
		{
			DomDiskMbpoParams = new PorterEndpointParamsMbpoDomDiskV2_SR();
			DomDiskMbpoParams.SetRandom(rand);
		}
		else
		{
			DomDiskMbpoParams = null;
		}
	}
}
}
