/*
 * Holds one mirror's record and converts it to and from a bracketed text form. Every value sits in
 * its own '<'…'>' pair, in hex, and the whole object sits in one outer pair. Serialize and
 * Deserialize(StreamReader, char) must walk the fields in the same order, because the nested
 * MirrorSettingsV2_SR and DiskLocationParams_SR write and read their own bracketed blocks in
 * place. Each of the two optional members is preceded by a presence flag of 0 or 1. CompareTo
 * orders instances field by field, and Equals and GetHashCode build on that order.
 */
using System;
using System.IO;
using System.Text;
namespace ValriTro.Serialization
{
	
	/// <summary>
	/// POD declaration:
	/// 
	/// class MirrorInfoV2_SR {
	/// 	ulong				MirrorIdentifier;
	/// 	MirrorSettingsV2_SR		MirrorSettingsV2;
	/// 	opt_ulong_ptr			ProtectedVolumeIdentifier;
	/// 	DiskLocationParams_SR_ptr	Dlp;
	/// 	bool				IsRdm;
	/// 	string				OwnersIdentifierGuid;
	/// };
	/// 
	/// </summary>
    public class MirrorInfoV2_SR : BaseSerializable
	{
		/// <summary>
		/// Written in uppercase hex without prefix, e.g. 255 becomes "&lt;FF&gt;".
		/// </summary>
		public ulong MirrorIdentifier { get; protected set; }
		public MirrorSettingsV2_SR MirrorSettingsV2 { get; protected set; }
		public ulong? ProtectedVolumeIdentifier { get; protected set; }
		public DiskLocationParams_SR Dlp { get; protected set; }
		public bool IsRdm { get; protected set; }
		public string OwnersIdentifierGuid { get; protected set; }

        /// <summary>
        /// Settings start as a fresh object and the string as empty, because Serialize, CompareTo,
        /// GetHashCode and ToString call into both without a null check.
        /// </summary>
        public MirrorInfoV2_SR()
		{
			this.MirrorIdentifier = 0;
			this.MirrorSettingsV2 = new MirrorSettingsV2_SR();
			this.ProtectedVolumeIdentifier = null;
			this.Dlp = null;
			this.IsRdm = false;
			this.OwnersIdentifierGuid = "";
		}
		public MirrorInfoV2_SR(System.UInt64 mirrorIdentifier, MirrorSettingsV2_SR mirrorSettingsV2, System.UInt64? protectedVolumeIdentifier, DiskLocationParams_SR dlp, System.Boolean isRdm, System.String ownersIdentifierGuid)
		{
			this.MirrorIdentifier = mirrorIdentifier;
			this.MirrorSettingsV2 = mirrorSettingsV2;
			this.ProtectedVolumeIdentifier = protectedVolumeIdentifier;
			this.Dlp = dlp;
			this.IsRdm = isRdm;
			this.OwnersIdentifierGuid = ownersIdentifierGuid;
		}
		/// <summary>
		/// Example: MirrorIdentifier 16, default settings, no volume id, no Dlp, IsRdm false and
		/// guid "g" give "&lt;&lt;10&gt;" + settings block +
		/// "&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;\"g\"&gt;&gt;".
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			{
				ulong val = MirrorIdentifier;
				s.Write(string.Format("<{0:X}>", val));
			}
			MirrorSettingsV2.Serialize(s);
			{
				// Presence flag: "<0>" alone when absent, otherwise "<1>" followed by the value's
				// own pair, e.g. 10 gives "<1><A>".
				int val = ProtectedVolumeIdentifier == null ? 0 : 1;
				s.Write(string.Format("<{0:X}>", val));
				if (val != 0){
					ulong val_Value = (ulong) ProtectedVolumeIdentifier;
					s.Write(string.Format("<{0:X}>", val_Value));
				}
			}
			{
				int val = Dlp == null ? 0 : 1;
				s.Write(string.Format("<{0:X}>", val));
				if (val != 0){
					Dlp.Serialize(s);
				}
			}
			{
				int val = IsRdm ? 1 : 0;
				s.Write(string.Format("<{0:X}>", val));
			}
			{
				// Quotes delimit the value, so a value containing one is refused by throwing; the
				// fields written before this point are already on the stream.
				if (OwnersIdentifierGuid.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + this.OwnersIdentifierGuid);
				s.Write("<\"" + OwnersIdentifierGuid + "\">");
			}
			s.Write(">");
		}
		
		/// <summary>
		/// The first char decides: the caller's containerEndChar means no object follows, and false
		/// is returned with no member changed. '&lt;' starts an object; anything else throws
		/// FormatException. Returns true once the closing '&gt;' has been consumed.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] tmpc = new char[2];
			s.Read(tmpc, 0, 1);
			
			if (tmpc[0] == containerEndChar)
			{
				return false;
			}
			
			if (tmpc[0] != '<') {
				throw new FormatException("class serialization does not start with '<'");
			}
			
			{
				System.UInt64 val = 0;
				bool ret = DeserializeUlong(s, '*', out val);
				MirrorIdentifier = val;
			}
			{
				// The nested reader consumes the settings' whole bracketed block, leaving the
				// stream at the next field's flag.
				MirrorSettingsV2_SR val = new MirrorSettingsV2_SR();
				val.Deserialize(s, '*');
				MirrorSettingsV2 = val;
			}
			{
				System.Int32 isValid = 0;
				bool ret = DeserializeInt(s, '*', out isValid);
				// With flag 0 nothing is assigned, so the member keeps whatever it held before the
				// call (null on a new instance).
				if (isValid != 0) {
					ProtectedVolumeIdentifier = 0;
					System.UInt64 val_Value = 0;
					ret = DeserializeUlong(s, '*', out val_Value);
					ProtectedVolumeIdentifier = val_Value;
				}
			}
			{
				System.Int32 isValid = 0;
				bool ret = DeserializeInt(s, '*', out isValid);
				// Same rule as above: flag 0 leaves Dlp as it was, and flag 1 replaces it with a
				// freshly read object.
				if (isValid != 0) {
					Dlp = new DiskLocationParams_SR();
					DiskLocationParams_SR val = new DiskLocationParams_SR();
					val.Deserialize(s, '*');
					Dlp = val;
				}
			}
			{
				System.Boolean val = false;
				bool ret = DeserializeBool(s, '*', out val);
				IsRdm = val;
			}
			{
				System.String val = "";
				bool ret = DeserializeString(s, '*', out val);
				OwnersIdentifierGuid = val;
			}
			// The object's closing '>' must come right after the last field, otherwise
			// FormatException.
			s.Read(tmpc, 0, 1);
			if (tmpc[0] != '>') {
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		
		/// <summary>
		/// Entry point for a top-level object: meeting the '*' end char where an object should
		/// start is treated as an error, not as an empty result.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}
		
		/// <summary>
		/// Fields are compared in declaration order, and the first difference wins. For optional
		/// members, absence is compared first. true.CompareTo(false) is 1, so an instance lacking
		/// the value sorts after one that has it. The cast throws InvalidCastException if o is
		/// another type.
		/// </summary>
		public override Int32 CompareTo(Object o)
		{
			int ret;
			MirrorInfoV2_SR val = (MirrorInfoV2_SR)o;
			ret = (MirrorIdentifier).CompareTo(val.MirrorIdentifier);
			if (ret != 0) return ret;
			ret = (MirrorSettingsV2).CompareTo(val.MirrorSettingsV2);
			if (ret != 0) return ret;
			{
				bool valIsNull = ProtectedVolumeIdentifier == null;
				bool val2IsNull = val.ProtectedVolumeIdentifier == null;
				ret = valIsNull.CompareTo(val2IsNull);
				if (ret != 0) return ret;
				if (!valIsNull) {
					ret = ((ulong) ProtectedVolumeIdentifier).CompareTo(val.ProtectedVolumeIdentifier);
					if (ret != 0) return ret;
				}
			}
			{
				bool valIsNull = Dlp == null;
				bool val2IsNull = val.Dlp == null;
				ret = valIsNull.CompareTo(val2IsNull);
				if (ret != 0) return ret;
				if (!valIsNull) {
					ret = (Dlp).CompareTo(val.Dlp);
					if (ret != 0) return ret;
				}
			}
			ret = (IsRdm).CompareTo(val.IsRdm);
			if (ret != 0) return ret;
			ret = (OwnersIdentifierGuid).CompareTo(val.OwnersIdentifierGuid);
			if (ret != 0) return ret;
			return 0;
		}
		/// <summary>
		/// The type check runs first so CompareTo's cast cannot fail; two instances are equal when
		/// every field compares equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return this.CompareTo(obj) == 0;
		}
		
		/// <summary>
		/// Sum of the field hashes. An absent ProtectedVolumeIdentifier contributes 0 through
		/// Nullable's hash, and an absent Dlp contributes 0 explicitly.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			hash += MirrorIdentifier.GetHashCode();
			hash += MirrorSettingsV2.GetHashCode();
			hash += ProtectedVolumeIdentifier.GetHashCode();
			hash += Dlp == null ? 0 : Dlp.GetHashCode();
			hash += IsRdm.GetHashCode();
			hash += OwnersIdentifierGuid.GetHashCode();
			return hash;
		}
		
		/// <summary>
		/// Readable dump, not the wire format: numbers are decimal, absent optionals print "NA",
		/// and each pair ends with a space, e.g. "&lt;MirrorIdentifier=16 … &gt;".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("MirrorIdentifier=");
			sb.Append(MirrorIdentifier.ToString());
			sb.Append(" ");
			sb.Append("MirrorSettingsV2=");
			sb.Append(MirrorSettingsV2.ToString());
			sb.Append(" ");
			sb.Append("ProtectedVolumeIdentifier=");
			if (ProtectedVolumeIdentifier == null) {
				sb.Append("NA");
			} else {
				sb.Append(ProtectedVolumeIdentifier.ToString());
			}
			sb.Append(" ");
			sb.Append("Dlp=");
			if (Dlp == null) {
				sb.Append("NA");
			} else {
				sb.Append(Dlp.ToString());
			}
			sb.Append(" ");
			sb.Append("IsRdm=");
			sb.Append(IsRdm.ToString());
			sb.Append(" ");
			sb.Append("OwnersIdentifierGuid=");
			sb.Append(OwnersIdentifierGuid.ToString());
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		/// <summary>
		/// Each optional member is present with even odds, decided by the parity of rand.Next. The
		/// settings object is randomized in place rather than replaced.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			this.MirrorIdentifier = NextUInt64(rand);

			this.MirrorSettingsV2.SetRandom(rand);

			bool ProtectedVolumeIdentifierIsNull = rand.Next(0, Int32.MaxValue) % 2 == 0;
			if (!ProtectedVolumeIdentifierIsNull)
			{
				this.ProtectedVolumeIdentifier = 0;
				this.ProtectedVolumeIdentifier = NextUInt64(rand);
			}
			else
			{
				this.ProtectedVolumeIdentifier = null;
			}

			bool DlpIsNull = rand.Next(0, Int32.MaxValue) % 2 == 0;
			if (!DlpIsNull)
			{
				this.Dlp = new DiskLocationParams_SR();
				this.Dlp.SetRandom(rand);
			}
			else
			{
				this.Dlp = null;
			}

			this.IsRdm = ((byte) rand.Next(0, 1) != 0);

			this.OwnersIdentifierGuid = RandomString(rand);

		}
	}
}
