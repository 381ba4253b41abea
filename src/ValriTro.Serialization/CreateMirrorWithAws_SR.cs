/*
 * Carries a mirror-creation request (owner id, mirror id, optional metadata log segment, pools per
 * journal role, volume id, optional VMware and AWS disk details, two flags and a
 * MirrorSettings_SR) and moves it through a bracketed text format. Serialize writes the fields in
 * a fixed order, and the two-argument Deserialize must consume them in that same order. Nested
 * objects serialize themselves inline, and optional ones are announced by a 0/1 flag. CompareTo
 * supplies a total field-by-field order, on which Equals relies.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
	public class CreateMirrorWithAws_SR : BaseSerializable
	{
		public string OwnersIdentifierGuid { get; protected set; }
		public UInt64 MirrorIdentifier { get; protected set; }
		public LogSegment_SR MetadataLogSegment { get; protected set; }
		/// <summary>
		/// Pools are keyed by journal role; duplicate roles cannot exist in the dictionary, which
		/// keeps the wire form to one value per role.
		/// </summary>
		public Dictionary<JournalRole_SR, UInt64> GrainPools { get; protected set; }
		public UInt64 ProtectedVolumeIdentifier { get; protected set; }
		public DiskLocationParams_SR VmwareDlp { get; protected set; }
		public AwsDiskParams_SR AwsTargetDiskParams { get; protected set; }
		public bool IsRdm { get; protected set; }
		public bool IsNew { get; protected set; }
		public MirrorSettings_SR MirrorSettings { get; protected set; }

		/// <summary>
		/// GrainPools must start empty for Deserialize to accept the instance; MirrorSettings is
		/// created here because SetRandom randomizes it in place, and the optional members start
		/// null.
		/// </summary>
		public CreateMirrorWithAws_SR() : base()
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
			MirrorSettings = new MirrorSettings_SR();
		}

		/// <summary>
		/// Assigns each argument directly, so the dictionary and nested objects are shared by
		/// reference with the caller, and later changes made by the caller appear in this object.
		/// </summary>
		public CreateMirrorWithAws_SR(
			string ownersIdentifierGuid,
			UInt64 mirrorIdentifier,
			LogSegment_SR metadataLogSegment,
			Dictionary<JournalRole_SR, UInt64> grainPools,
			UInt64 protectedVolumeIdentifier,
			DiskLocationParams_SR vmwareDlp,
			AwsDiskParams_SR awsTargetDiskParams,
			bool isRdm,
			bool isNew,
			MirrorSettings_SR mirrorSettings) : base()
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
			MirrorSettings = mirrorSettings;
		}

		/// <summary>
		/// Output shape is '&lt;' + fields + '&gt;', each scalar wrapped in its own angle brackets;
		/// for example, ProtectedVolumeIdentifier 4096 is written as &lt;1000&gt; because numbers
		/// use uppercase hex.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			// Quotes delimit the string on the wire without escaping, so a value containing one is
			// refused; the opening '<' is already in the stream when this throws.
			if (OwnersIdentifierGuid.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + OwnersIdentifierGuid);
			s.Write("<\"" + OwnersIdentifierGuid + "\">");
			// A UInt64 in hex needs at most 16 digits, so ulong.MaxValue is written as
			// <FFFFFFFFFFFFFFFF>.
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));
			// Writes <1> followed by the segment's own serialization when present, or <0> alone
			// when absent.
			int MetadataLogSegmentExists = (MetadataLogSegment == null ? 0 : 1);
			s.Write(string.Format("<{0:X}>", MetadataLogSegmentExists));
			if (MetadataLogSegmentExists != 0)
			{
				MetadataLogSegment.Serialize(s);
			}
			// Entries become <key><value> pairs between braces, with the enum cast to int; two
			// pools write as something like {<1><A><3><FF>}, and no pools as {}.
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
			// true and false become <1> and <0>.
			s.Write(string.Format("<{0:X}>", IsRdm ? 1 : 0));
			s.Write(string.Format("<{0:X}>", IsNew ? 1 : 0));
			// No presence flag precedes the settings, so this call needs a non-null
			// MirrorSettings.
			MirrorSettings.Serialize(s);
			s.Write(">");
		}

		/// <summary>
		/// Parses one object written by Serialize. A first character equal to containerEndChar is
		/// treated as a null element and returns false after consuming it; anything other than that
		/// or '&lt;' throws. Returns true once the closing '&gt;' has been checked.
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
			// The results of these helper reads are not inspected; the fields are assigned
			// whatever the out parameters hold.
			DeserializeString(s, '*', out OwnersIdentifierGuidStr);
			OwnersIdentifierGuid = OwnersIdentifierGuidStr;
			UInt64 MirrorIdentifierInt;
			DeserializeUlong(s, '*', out MirrorIdentifierInt);
			MirrorIdentifier = MirrorIdentifierInt;
			// Nonzero means a log segment follows in the stream; zero leaves MetadataLogSegment
			// unchanged, which on a new instance is null.
			DeserializeInt(s, '*', out MetadataLogSegmentExists);
			if (MetadataLogSegmentExists != 0)
			{
				MetadataLogSegment = new LogSegment_SR();
				LogSegment_SR MetadataLogSegment_val = new LogSegment_SR();
				MetadataLogSegment_val.Deserialize(s, '*');
				MetadataLogSegment = MetadataLogSegment_val;
			}
			// Parsed entries are merged into the current dictionary, so a non-empty one is refused
			// outright.
			if (GrainPools.Count > 0)
				throw new FormatException("GrainPools is not empty");
			// This must be the '{' that Serialize writes before the pool entries.
			s.Read(charBuf, 0, 1);
			if (charBuf[0] != '{')
				throw new FormatException("Dictionary serialization does not start with '}'");
			while (true)
			{
				JournalRole_SR GrainPoolsKey = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
				// Each pass reads one key with '}' as its end character; a false result from the
				// key read ends the loop.
				bool res = DeserializeEnum<JournalRole_SR>(s, '}', out GrainPoolsKey);
				if (!res)
				{
					break;
				}
				UInt64 GrainPoolsVal = 0;
				// After a key, a value must follow; a failed value read throws, while a repeated
				// key simply replaces its earlier value.
				res = DeserializeUlong(s, '}', out GrainPoolsVal);
				if (res)
				{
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
			// VMware location, then AWS parameters, each gated by its own presence flag in the
			// same way as the metadata segment.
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
			bool IsRdmBool = false;
			DeserializeBool(s, '*', out IsRdmBool);
			IsRdm = IsRdmBool;
			bool IsNewBool = false;
			DeserializeBool(s, '*', out IsNewBool);
			IsNew = IsNewBool;
			// The settings are always present in the stream, so a new instance is read and
			// assigned unconditionally.
			MirrorSettings_SR MirrorSettingsVal = new MirrorSettings_SR();
			MirrorSettingsVal.Deserialize(s, '*');
			MirrorSettings = MirrorSettingsVal;
			// Checks for the closing '>' after the final field, which catches a stream whose field
			// order differs from this one.
			s.Read(charBuf, 0, 1);
			if (charBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}

			return true;
		}

		/// <summary>
		/// Reads a whole top-level object with '*' as the end character; a leading '*' becomes a
		/// FormatException rather than a false result.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}
		/// <summary>
		/// Returns the first non-zero comparison in declaration order; OwnersIdentifierGuid is
		/// compared with string.CompareTo, which is culture-sensitive. Passing another type throws
		/// on the cast.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int ret;
			CreateMirrorWithAws_SR other = (CreateMirrorWithAws_SR)o;
			ret = OwnersIdentifierGuid.CompareTo(other.OwnersIdentifierGuid);
			if (ret != 0)
				return ret;
			ret = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
			if (ret != 0)
				return ret;
			bool MetadataLogSegmentNA = MetadataLogSegment == null;
			bool OthersMetadataLogSegmentNA = other.MetadataLogSegment == null;
			// Null and non-null are ordered by comparing the null flags: a present member (flag
			// false) sorts before an absent one (flag true); when both are present their own
			// CompareTo decides.
			int MetadataLogSegmentCmp = MetadataLogSegmentNA.CompareTo(OthersMetadataLogSegmentNA);
			if (MetadataLogSegmentCmp != 0)
				return MetadataLogSegmentCmp;
			else if (!MetadataLogSegmentNA)
			{
				ret = MetadataLogSegment.CompareTo(other.MetadataLogSegment);
				if (ret != 0)
					return ret;
			}
			// Pool count decides first as a plain difference, for example 4 against 1 gives 3;
			// equal counts move on to entry-by-entry comparison.
			if (GrainPools.Count != other.GrainPools.Count)
			{
				return GrainPools.Count - other.GrainPools.Count;
			}
			else
			{
				// Sorted copies give both sides ascending key order, so the first differing key,
				// and then the first differing value, settles the result.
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
			// Each flag orders false before true.
			ret = IsRdm.CompareTo(other.IsRdm);
			if (ret != 0)
				return ret;
			ret = IsNew.CompareTo(other.IsNew);
			if (ret != 0)
				return ret;
			// The last tiebreaker is MirrorSettings' own CompareTo, with no null handling.
			ret = MirrorSettings.CompareTo(other.MirrorSettings);
			if (ret != 0)
				return ret;
			return 0;
		}

		public override bool Equals(Object obj)
		{
			// A subclass instance never equals a base instance, because the runtime types must
			// match exactly; otherwise equality is CompareTo returning 0.
			if ((obj == null) || (this.GetType() != obj.GetType()))
			{
				return false;
			}
			return (CompareTo(obj) == 0);
		}

		public override int GetHashCode()
		{
			// Sums the hashes of every field, with 0 for absent nested objects; the order of the
			// additions does not affect the result.
			int hash = 0;
			hash += OwnersIdentifierGuid.GetHashCode();
			hash += MirrorIdentifier.GetHashCode();
			hash += (MetadataLogSegment == null ? 0 : MetadataLogSegment.GetHashCode());
			// This adds a hash of each pool entry's key and value, summed so that the result does
			// not depend on the dictionary's enumeration order.
			foreach (KeyValuePair<JournalRole_SR, UInt64> entry in GrainPools)
				hash += entry.Key.GetHashCode() ^ entry.Value.GetHashCode();
			hash += ProtectedVolumeIdentifier.GetHashCode();
			hash += (VmwareDlp == null ? 0 : VmwareDlp.GetHashCode());
			hash += (AwsTargetDiskParams == null ? 0 : AwsTargetDiskParams.GetHashCode());
			hash += IsRdm.GetHashCode();
			hash += IsNew.GetHashCode();
			hash += MirrorSettings.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Produces a decimal, human-readable line with "NA" for null members; it is meant for
		/// display and does not match Serialize's format.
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
			// Lists pools in the dictionary's enumeration order as key=>value followed by a space.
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
			strB.Append("MirrorSettings=");
			strB.Append(MirrorSettings.ToString());
			strB.Append(" ");
			strB.Append(">");
			return strB.ToString();
		}

		/// <summary>
		/// Overwrites every scalar and nested member from rand, but adds pools on top of any
		/// already present.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			OwnersIdentifierGuid = RandomString(rand);
			MirrorIdentifier = NextUInt64(rand);
			// An odd random int creates and randomizes the segment and an even one sets it null,
			// roughly half each; the VMware and AWS members below follow the same rule.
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
			// Up to 999 random inserts with keys from ints 0..99 cast to the enum; because keys
			// repeat, the final dictionary holds at most 100 entries.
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
			// Each flag comes from a 0-or-1 draw, so true and false are about equally likely.
			IsRdm = (byte)rand.Next(0, 2) != 0;
			IsNew = (byte)rand.Next(0, 2) != 0;
			// Randomizes the settings object created by the constructor, or supplied to it, in
			// place.
			MirrorSettings.SetRandom(rand);
		}
	}
}
