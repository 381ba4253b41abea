/*
 * Holds the parameters of a mirror-creation request and converts them to and from a bracketed text
 * form on a StreamWriter and StreamReader, with ordering, equality, hashing, a readable dump and
 * random filling. Serialize and the two-argument Deserialize walk the fields in one fixed order,
 * so adding, removing or moving a field means changing both together or existing streams stop
 * parsing. Nested objects (log segment, disk location, AWS disk parameters, settings) write and
 * read themselves in place within that sequence. CompareTo defines the ordering, and Equals builds
 * on it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
	public class CreateMirrorV2_SR : BaseSerializable
	{
		public string OwnersIdentifierGuid { get; protected set; }
		public UInt64 MirrorIdentifier { get; protected set; }
		public LogSegment_SR MetadataLogSegment { get; protected set; }
		/// <summary>
		/// Keyed by journal role. Serialize and ToString follow the dictionary's own enumeration
		/// order, while CompareTo sorts by key first, so two dictionaries with the same entries
		/// compare equal whatever their insertion order.
		/// </summary>
		public Dictionary<JournalRole_SR, UInt64> GrainPools { get; protected set; }
		public UInt64 ProtectedVolumeIdentifier { get; protected set; }
		public DiskLocationParams_SR VmwareDlp { get; protected set; }
		public AwsDiskParams_SR AwsTargetDiskParams { get; protected set; }
		public bool IsRdm { get; protected set; }
		public bool IsNew { get; protected set; }
		public MirrorSettingsV2_SR MirrorSettingsV2 { get; protected set; }

		/// <summary>
		/// Starts with an empty GrainPools, which Deserialize requires, and a settings instance
		/// that SetRandom fills in place; the three optional nested objects start null.
		/// </summary>
		public CreateMirrorV2_SR() : base()
		{
			OwnersIdentifierGuid = "";
			MirrorIdentifier = 0;
			MetadataLogSegment = null;
			GrainPools = new Dictionary<JournalRole_SR, UInt64>();
			ProtectedVolumeIdentifier = 0;
			VmwareDlp = null;
			AwsTargetDiskParams = null;
			IsRdm = false;
			IsNew = false;
			MirrorSettingsV2 = new MirrorSettingsV2_SR();
		}

		/// <summary>
		/// Stores each argument as given: the dictionary and nested objects are reference types, so
		/// they are shared with the caller rather than copied, and later changes made through the
		/// caller's references show up here.
		/// </summary>
		public CreateMirrorV2_SR(
			string ownersIdentifierGuid,
			UInt64 mirrorIdentifier,
			LogSegment_SR metadataLogSegment,
			Dictionary<JournalRole_SR, UInt64> grainPools,
			UInt64 protectedVolumeIdentifier,
			DiskLocationParams_SR vmwareDlp,
			AwsDiskParams_SR awsTargetDiskParams,
			bool isRdm,
			bool isNew,
			MirrorSettingsV2_SR mirrorSettingsV2) : base()
		{
			OwnersIdentifierGuid = ownersIdentifierGuid;
			MirrorIdentifier = mirrorIdentifier;
			MetadataLogSegment = metadataLogSegment;
			GrainPools = grainPools;
			ProtectedVolumeIdentifier = protectedVolumeIdentifier;
			VmwareDlp = vmwareDlp;
			AwsTargetDiskParams = awsTargetDiskParams;
			IsRdm = isRdm;
			IsNew = isNew;
			MirrorSettingsV2 = mirrorSettingsV2;
		}

		/// <summary>
		/// Writes '&lt;', then one bracketed token per field, then '&gt;'; numbers go out as
		/// uppercase hex, so with OwnersIdentifierGuid "ab", MirrorIdentifier 26 and no metadata
		/// segment the output begins &lt;&lt;"ab"&gt;&lt;1A&gt;&lt;0&gt;.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			// The string goes between double quotes with no escaping, so an embedded quote would
			// end it early on reading; the check throws when only the opening '<' has been written
			// so far.
			if (OwnersIdentifierGuid.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + OwnersIdentifierGuid);
			s.Write("<\"" + OwnersIdentifierGuid + "\">");
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));
			// Each optional nested object is preceded by a presence flag <0> or <1>, and its own
			// serialization follows only after <1>; that flag is what tells Deserialize whether to
			// read one.
			int MetadataLogSegmentExists = (MetadataLogSegment == null ? 0 : 1);
			s.Write(string.Format("<{0:X}>", MetadataLogSegmentExists));
			if (MetadataLogSegmentExists != 0)
			{
				MetadataLogSegment.Serialize(s);
			}
			// Pool entries go out as consecutive key/value token pairs inside braces, the enum as
			// its int value in hex; key 2 with value 16 becomes <2><10>, and an empty dictionary
			// becomes {}.
			s.Write("{");
			foreach (KeyValuePair<JournalRole_SR, UInt64> entry in GrainPools)
			{
				s.Write(string.Format("<{0:X}>", (int)entry.Key));
				s.Write(string.Format("<{0:X}>", entry.Value));
			}
			s.Write("}");
			s.Write(string.Format("<{0:X}>", ProtectedVolumeIdentifier));
			int VmwareDlpExists = (VmwareDlp == null ? 0 : 1);
			s.Write(string.Format("<{0:X}>", VmwareDlpExists));
			if (VmwareDlpExists != 0)
			{
				VmwareDlp.Serialize(s);
			}
			int AwsTargetDiskParamsExists = (AwsTargetDiskParams == null ? 0 : 1);
			s.Write(string.Format("<{0:X}>", AwsTargetDiskParamsExists));
			if (AwsTargetDiskParamsExists != 0)
			{
				AwsTargetDiskParams.Serialize(s);
			}
			// Booleans travel as <1> or <0>.
			s.Write(string.Format("<{0:X}>", IsRdm ? 1 : 0));
			s.Write(string.Format("<{0:X}>", IsNew ? 1 : 0));
			// Written without a presence flag, so MirrorSettingsV2 must be non-null here;
			// Deserialize always expects one at this point.
			MirrorSettingsV2.Serialize(s);
			s.Write(">");
		}

		/// <summary>
		/// Reads one object in the exact field order Serialize writes. If the first character
		/// equals containerEndChar it returns false after consuming only that character, so a
		/// caller reading a sequence can detect its end; any first character other than '&lt;'
		/// throws FormatException.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] charBuf = new char[2];
			s.Read(charBuf, 0, 1);
			if (charBuf[0] == containerEndChar)
			{
				return false; // this is the null element
			}
			if (charBuf[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			string OwnersIdentifierGuidStr;
			int MetadataLogSegmentExists;
			// Scalar reads pass '*' as their end character, and their boolean results are not
			// checked here.
			DeserializeString(s, '*', out OwnersIdentifierGuidStr);
			OwnersIdentifierGuid = OwnersIdentifierGuidStr;
			UInt64 MirrorIdentifierInt;
			DeserializeUlong(s, '*', out MirrorIdentifierInt);
			MirrorIdentifier = MirrorIdentifierInt;
			// The presence flag decides whether a nested segment follows; with 0 the property
			// keeps its current value, which on a default-constructed instance is null.
			DeserializeInt(s, '*', out MetadataLogSegmentExists);
			if (MetadataLogSegmentExists != 0)
			{
				MetadataLogSegment = new LogSegment_SR();
				LogSegment_SR MetadataLogSegment_val = new LogSegment_SR();
				MetadataLogSegment_val.Deserialize(s, '*');
				MetadataLogSegment = MetadataLogSegment_val;
			}
			// Entries are added into the existing dictionary instead of a new one, so an instance
			// that already holds pools is refused; deserialize into a freshly constructed object.
			if (GrainPools.Count > 0)
				throw new FormatException("GrainPools is not empty");
			s.Read(charBuf, 0, 1);
			if (charBuf[0] != '{')
				throw new FormatException("Dictionary serialization does not start with '}'");
			while (true)
			{
				JournalRole_SR GrainPoolsKey = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
				// Each key is read with '}' as the end character, and a false result ends the
				// loop; once a key has been read, a value must follow or the loop throws.
				bool res = DeserializeEnum<JournalRole_SR>(s, '}', out GrainPoolsKey);
				if (!res)
				{
					break;
				}
				UInt64 GrainPoolsVal = 0;
				res = DeserializeUlong(s, '}', out GrainPoolsVal);
				if (res)
				{
					// A repeated key overwrites the earlier entry, so the dictionary keeps the
					// last value read for it.
					GrainPools[GrainPoolsKey] = GrainPoolsVal;
				}
				else
				{
					throw new Exception("Unexpected dictionary value format");
				}
			}
			UInt64 ProtectedVolumeIdentifierInt;
			DeserializeUlong(s, '*', out ProtectedVolumeIdentifierInt);
			ProtectedVolumeIdentifier = ProtectedVolumeIdentifierInt;
			int VmwareDlpExists;
			DeserializeInt(s, '*', out VmwareDlpExists);
			// Uses the same flag-then-object pattern as the metadata segment, first for the VMware
			// location and then for the AWS parameters.
			if (VmwareDlpExists != 0)
			{
				VmwareDlp = new DiskLocationParams_SR();
				DiskLocationParams_SR VmwareDlpVal = new DiskLocationParams_SR();
				VmwareDlpVal.Deserialize(s, '*');
				VmwareDlp = VmwareDlpVal;
			}
			int AwsTargetDiskParamsExists;
			DeserializeInt(s, '*', out AwsTargetDiskParamsExists);
			if (AwsTargetDiskParamsExists != 0)
			{
				AwsTargetDiskParams = new AwsDiskParams_SR();
				AwsDiskParams_SR AwsTargetDiskParamsVal = new AwsDiskParams_SR();
				AwsTargetDiskParamsVal.Deserialize(s, '*');
				AwsTargetDiskParams = AwsTargetDiskParamsVal;
			}
			// Read in the order Serialize writes them: IsRdm first, then IsNew.
			bool IsRdmBool = false;
			DeserializeBool(s, '*', out IsRdmBool);
			IsRdm = IsRdmBool;
			bool IsNewBool = false;
			DeserializeBool(s, '*', out IsNewBool);
			IsNew = IsNewBool;
			// The settings, unlike the optional objects, are read unconditionally into a new
			// instance that replaces the current one.
			MirrorSettingsV2_SR MirrorSettingsV2Val = new MirrorSettingsV2_SR();
			MirrorSettingsV2Val.Deserialize(s, '*');
			MirrorSettingsV2 = MirrorSettingsV2Val;
			// The closing '>' must come straight after the settings; any other character means the
			// stream and this field order disagree.
			s.Read(charBuf, 0, 1);
			if (charBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}

			return true;
		}

		/// <summary>
		/// Top-level entry point using '*' as the end character: a stream whose first character is
		/// '*' would be a null element, and here it becomes a FormatException instead of a false
		/// result.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}
		/// <summary>
		/// Compares field by field in declaration order and returns the first non-zero result, so
		/// earlier fields dominate later ones. The cast throws InvalidCastException for another
		/// type, and a null o fails on the first member access.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int ret;
			CreateMirrorV2_SR other = (CreateMirrorV2_SR)o;
			ret = OwnersIdentifierGuid.CompareTo(other.OwnersIdentifierGuid);
			if (ret != 0)
				return ret;
			ret = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
			if (ret != 0)
				return ret;
			bool MetadataLogSegmentNA = MetadataLogSegment == null;
			bool OthersMetadataLogSegmentNA = other.MetadataLogSegment == null;
			// A null member sorts after a non-null one, because the flag is true for null and
			// false.CompareTo(true) is -1; two nulls fall through to the next field.
			int MetadataLogSegmentCmp = MetadataLogSegmentNA.CompareTo(OthersMetadataLogSegmentNA);
			if (MetadataLogSegmentCmp != 0)
				return MetadataLogSegmentCmp;
			else if (!MetadataLogSegmentNA)
			{
				ret = MetadataLogSegment.CompareTo(other.MetadataLogSegment);
				if (ret != 0)
					return ret;
			}
			// The dictionary with fewer entries sorts first; for example, 3 entries against 5
			// returns -2. Only equal counts get the entry-by-entry comparison.
			if (GrainPools.Count != other.GrainPools.Count)
			{
				return GrainPools.Count - other.GrainPools.Count;
			}
			else
			{
				// Copying into sorted dictionaries walks both sides in ascending key order, so
				// insertion order does not matter; with equal counts both enumerators run out
				// together.
				SortedDictionary<JournalRole_SR, UInt64> GrainPoolsSorted1 = new SortedDictionary<JournalRole_SR, UInt64>(GrainPools);
				SortedDictionary<JournalRole_SR, UInt64> GrainPoolsSorted2 = new SortedDictionary<JournalRole_SR, UInt64>(other.GrainPools);
				IEnumerator<KeyValuePair<JournalRole_SR, UInt64>> GrainPoolsEnum1 = GrainPoolsSorted1.GetEnumerator();
				IEnumerator<KeyValuePair<JournalRole_SR, UInt64>> GrainPoolsEnum2 = GrainPoolsSorted2.GetEnumerator();
				while (GrainPoolsEnum1.MoveNext() && GrainPoolsEnum2.MoveNext())
				{
					KeyValuePair<JournalRole_SR, UInt64> entry1 = GrainPoolsEnum1.Current;
					KeyValuePair<JournalRole_SR, UInt64> entry2 = GrainPoolsEnum2.Current;
					ret = entry1.Key.CompareTo(entry2.Key);
					if (ret != 0)
						return ret;
					ret = entry1.Value.CompareTo(entry2.Value);
					if (ret != 0)
						return ret;
				}
			}
			ret = ProtectedVolumeIdentifier.CompareTo(other.ProtectedVolumeIdentifier);
			if (ret != 0)
				return ret;
			bool VmwareDlpNA = VmwareDlp == null;
			bool OthersVmwareDlpNA = other.VmwareDlp == null;
			int VmwareDlpCmp = VmwareDlpNA.CompareTo(OthersVmwareDlpNA);
			if (VmwareDlpCmp != 0)
				return VmwareDlpCmp;
			else if (!VmwareDlpNA)
			{
				ret = VmwareDlp.CompareTo(other.VmwareDlp);
				if (ret != 0)
					return ret;
			}
			bool AwsTargetDiskParamsNA = AwsTargetDiskParams == null;
			bool OthersAwsTargetDiskParamsNA = other.AwsTargetDiskParams == null;
			int AwsTargetDiskParamsCmp = AwsTargetDiskParamsNA.CompareTo(OthersAwsTargetDiskParamsNA);
			if (AwsTargetDiskParamsCmp != 0)
				return AwsTargetDiskParamsCmp;
			else if (!AwsTargetDiskParamsNA)
			{
				ret = AwsTargetDiskParams.CompareTo(other.AwsTargetDiskParams);
				if (ret != 0)
					return ret;
			}
			// For both flags false sorts before true.
			ret = IsRdm.CompareTo(other.IsRdm);
			if (ret != 0)
				return ret;
			ret = IsNew.CompareTo(other.IsNew);
			if (ret != 0)
				return ret;
			// The settings are compared last, with no null handling on either side.
			ret = MirrorSettingsV2.CompareTo(other.MirrorSettingsV2);
			if (ret != 0)
				return ret;
			return 0;
		}

		public override bool Equals(Object obj)
		{
			// Requires exactly the same runtime type before delegating to CompareTo, so equality
			// means the ordering finds no difference in any field.
			if ((obj == null) || (this.GetType() != obj.GetType()))
			{
				return false;
			}
			return (CompareTo(obj) == 0);
		}

		public override int GetHashCode()
		{
			// Nested objects that are null contribute 0. Because addition is order-independent the
			// field order does not affect the result, and in an unchecked context overflow simply
			// wraps.
			int hash = 0;
			hash += OwnersIdentifierGuid.GetHashCode();
			hash += MirrorIdentifier.GetHashCode();
			hash += (MetadataLogSegment == null ? 0 : MetadataLogSegment.GetHashCode());
			// Entry hashes are summed so the result does not depend on enumeration order.
			foreach (KeyValuePair<JournalRole_SR, UInt64> entry in GrainPools)
				hash += entry.Key.GetHashCode() ^ entry.Value.GetHashCode();
			hash += ProtectedVolumeIdentifier.GetHashCode();
			hash += (VmwareDlp == null ? 0 : VmwareDlp.GetHashCode());
			hash += (AwsTargetDiskParams == null ? 0 : AwsTargetDiskParams.GetHashCode());
			hash += IsRdm.GetHashCode();
			hash += IsNew.GetHashCode();
			hash += MirrorSettingsV2.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Builds a one-line readable dump with decimal numbers and "NA" for absent nested objects;
		/// it is not the wire format, and Deserialize cannot read it back.
		/// </summary>
		public override string ToString()
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("<");
			strB.Append("OwnersIdentifierGuid=");
			strB.Append(OwnersIdentifierGuid.ToString());
			strB.Append(" ");
			strB.Append("MirrorIdentifier=");
			strB.Append(MirrorIdentifier.ToString());
			strB.Append(" ");
			strB.Append("MetadataLogSegment=");
			if (MetadataLogSegment == null)
			{
				strB.Append("NA");
			}
			else
			{
				strB.Append(MetadataLogSegment.ToString());
			}
			strB.Append(" ");
			strB.Append("GrainPools=");
			strB.Append("{");
			// Pools appear in the dictionary's enumeration order as key=>value, each followed by a
			// space, with enum keys shown through their ToString.
			foreach (KeyValuePair<JournalRole_SR, UInt64> entry in GrainPools)
			{
				strB.Append(entry.Key + "" + "=>");
				strB.Append(entry.Value + "" + " ");
			}
			strB.Append("}");
			strB.Append(" ");
			strB.Append("ProtectedVolumeIdentifier=");
			strB.Append(ProtectedVolumeIdentifier.ToString());
			strB.Append(" ");
			strB.Append("VmwareDlp=");
			if (VmwareDlp == null)
			{
				strB.Append("NA");
			}
			else
			{
				strB.Append(VmwareDlp.ToString());
			}
			strB.Append(" ");
			strB.Append("AwsTargetDiskParams=");
			if (AwsTargetDiskParams == null)
			{
				strB.Append("NA");
			}
			else
			{
				strB.Append(AwsTargetDiskParams.ToString());
			}
			strB.Append(" ");
			strB.Append("IsRdm=");
			strB.Append(IsRdm.ToString());
			strB.Append(" ");
			strB.Append("IsNew=");
			strB.Append(IsNew.ToString());
			strB.Append(" ");
			strB.Append("MirrorSettingsV2=");
			strB.Append(MirrorSettingsV2.ToString());
			strB.Append(" ");
			strB.Append(">");
			return strB.ToString();
		}

		/// <summary>
		/// Fills every field from rand, so the same seed reproduces the same object; pools are
		/// added to the existing dictionary without clearing it first.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			OwnersIdentifierGuid = RandomString(rand);
			MirrorIdentifier = NextUInt64(rand);
			// An odd draw creates and randomizes the nested object and an even one leaves it null,
			// giving roughly even odds; the same rule applies to the VMware and AWS members below.
			bool MetadataLogSegmenRandomNull = rand.Next(0, Int32.MaxValue) % 2 != 0;
			if (MetadataLogSegmenRandomNull)
			{
				MetadataLogSegment = new LogSegment_SR();
				MetadataLogSegment.SetRandom(rand);
			}
			else
			{
				MetadataLogSegment = null;
			}
			// Makes 0 to 999 insertions with keys cast from ints 0..99, whether or not the enum
			// names those values; repeated keys overwrite, so at most 100 distinct pools result.
			int GrainPoolsCnt = rand.Next(0, 1000);
			for (int GrainPoolsloopCounterIndex = 0; GrainPoolsloopCounterIndex < GrainPoolsCnt; GrainPoolsloopCounterIndex++)
			{
				JournalRole_SR GrainPoolsKeyRand = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
				GrainPoolsKeyRand = (JournalRole_SR)rand.Next(0, 100);
				UInt64 GrainPoolsValRand = 0;
				GrainPoolsValRand = NextUInt64(rand);
				GrainPools[GrainPoolsKeyRand] = GrainPoolsValRand;
			}
			ProtectedVolumeIdentifier = NextUInt64(rand);
			bool VmwareDlpRandomNull = rand.Next(0, Int32.MaxValue) % 2 != 0;
			if (VmwareDlpRandomNull)
			{
				VmwareDlp = new DiskLocationParams_SR();
				VmwareDlp.SetRandom(rand);
			}
			else
			{
				VmwareDlp = null;
			}
			bool AwsTargetDiskParamsRandomNull = rand.Next(0, Int32.MaxValue) % 2 != 0;
			if (AwsTargetDiskParamsRandomNull)
			{
				AwsTargetDiskParams = new AwsDiskParams_SR();
				AwsTargetDiskParams.SetRandom(rand);
			}
			else
			{
				AwsTargetDiskParams = null;
			}
			// Next(0, 2) yields 0 or 1, so each flag is true about half the time.
			IsRdm = (byte)rand.Next(0, 2) != 0;
			IsNew = (byte)rand.Next(0, 2) != 0;
			// Randomizes the existing settings instance in place instead of replacing it.
			MirrorSettingsV2.SetRandom(rand);
		}
	}
}
