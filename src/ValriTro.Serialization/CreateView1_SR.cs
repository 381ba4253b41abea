/*
 * Holds the parameters of one view-creation request and converts them to and from a bracketed
 * hexadecimal text form, using the BaseSerializable helpers. Serialize and Deserialize walk the
 * seven properties in the same fixed order, so a change to one must be mirrored in the other or
 * round trips break. Each optional member is written behind a 0/1 presence flag. CompareTo orders
 * instances field by field in that same order, and Equals and GetHashCode are built on it.
 * SetRandom fills the properties from a Random, with a coin flip deciding whether each optional
 * member is set.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class CreateView1_SR: BaseSerializable
	{
	
	#region props
		public UInt64 MirrorIdentifier { get; protected set; }
		public ViewType_SR ViewType { get; protected set; }
		public UInt64 Checkpoint { get; protected set; }
		public DiskLocationParams_SR HypervisorDlp { get; protected set; }
		public AwsDiskParams_SR CloudTargetDiskLocation { get; protected set; }
		public bool IsNew { get; protected set; }
		/// <summary>
		/// Null means absent; on the wire it becomes a presence flag of 0 with no value after it.
		/// </summary>
		public UInt64? GrainPoolId { get; protected set; }
	#endregion
		
		/// <summary>
		/// Starts every property at zero, none or null. Deserialize depends on this, because a
		/// member whose flag reads 0 is never assigned there.
		/// </summary>
		public CreateView1_SR()
		{
			MirrorIdentifier = 0;
			ViewType = ViewType_SR.VIEW_TYPE__NONE;
			Checkpoint = 0;
			HypervisorDlp = null;
			CloudTargetDiskLocation = null;
			IsNew = false;
			GrainPoolId = null;
		}
		
		public CreateView1_SR(
				UInt64 mirrorIdentifier,
				ViewType_SR viewType,
				UInt64 checkpoint,
				DiskLocationParams_SR hypervisorDlp,
				AwsDiskParams_SR cloudTargetDiskLocation,
				bool isNew,
				UInt64? grainPoolId)
		{
			MirrorIdentifier = mirrorIdentifier;
			ViewType = viewType;
			Checkpoint = checkpoint;
			HypervisorDlp = hypervisorDlp;
			CloudTargetDiskLocation = cloudTargetDiskLocation;
			IsNew = isNew;
			GrainPoolId = grainPoolId;
		}

		/// <summary>
		/// Writes an outer '&lt;', then each value as '&lt;' plus uppercase hex plus '&gt;', then
		/// the closing '&gt;'. For example, MirrorIdentifier 255, ViewType 2, Checkpoint 16, no
		/// nested objects, IsNew true and no GrainPoolId give
		/// &lt;&lt;FF&gt;&lt;2&gt;&lt;10&gt;&lt;0&gt;&lt;0&gt;&lt;1&gt;&lt;0&gt;&gt;.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			s.Write(String.Format("<{0:X}>", MirrorIdentifier));
			s.Write(String.Format("<{0:X}>", (int)ViewType));
			s.Write(String.Format("<{0:X}>", Checkpoint));
			// The flag comes first so the reader knows whether data follows; a nested object then
			// writes its own bracketed group directly after it.
			int hypervisorDlpNonNull = (HypervisorDlp == null) ? 0 : 1;
			s.Write(String.Format("<{0:X}>", hypervisorDlpNonNull));
			if (hypervisorDlpNonNull != 0) {
				HypervisorDlp.Serialize(s);
			}
			int cloudTargetDiskLocationNonNull = (CloudTargetDiskLocation == null) ? 0 : 1;
			s.Write(String.Format("<{0:X}>", cloudTargetDiskLocationNonNull));
			if (cloudTargetDiskLocationNonNull != 0) {
				CloudTargetDiskLocation.Serialize(s);
			}
			s.Write(String.Format("<{0:X}>", IsNew ? 1 : 0));
			int grainPoolIdNonNull = (!GrainPoolId.HasValue) ? 0 : 1;
			s.Write(String.Format("<{0:X}>", grainPoolIdNonNull));
			if (grainPoolIdNonNull != 0) {
				// Formatting the nullable directly works because a UInt64? that has a value boxes
				// as a plain UInt64.
				s.Write(String.Format("<{0:X}>", GrainPoolId));
			}
			s.Write(">");
		}
		
		/// <summary>
		/// If the first character equals containerEndChar, this returns false after reading just
		/// that one character, which lets a caller reading a sequence detect its end marker. Any
		/// other first character except '&lt;' throws FormatException. Fields are read back in
		/// exactly the order Serialize writes them.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] tmp = new char[2];
		
			s.Read(tmp, 0, 1);
			if (tmp[0] == containerEndChar) {
				return false;
			}
			if (tmp[0] != '<') {
				throw new FormatException("class serialization does not start with '<'");
			}
			
			{
				UInt64 result = 0;
				BaseSerializable.DeserializeUlong(s, '*', out result);
				MirrorIdentifier = result;
			}
			{
				ViewType_SR result = ViewType_SR.VIEW_TYPE__NONE;
				BaseSerializable.DeserializeEnum(s, '*', out result);
				ViewType = result;
			}
			{
				UInt64 result = 0;
				BaseSerializable.DeserializeUlong(s, '*', out result);
				Checkpoint = result;
			}
			
			// A zero flag skips the member and leaves the property as it was, so only a freshly
			// constructed instance ends up with null here.
			int hypervisorDlpNonNull = 0;
			BaseSerializable.DeserializeInt(s, '*', out hypervisorDlpNonNull);
			if (hypervisorDlpNonNull != 0) {
				HypervisorDlp = new DiskLocationParams_SR();
				
				{
					DiskLocationParams_SR result = new DiskLocationParams_SR();
					// The nested reader shares this stream and must consume exactly its own group
					// before the next flag is read.
					result.Deserialize(s, '*');
					HypervisorDlp = result;
				}
				
			}			
			
			int cloudTargetDiskLocationNonNull = 0;
			BaseSerializable.DeserializeInt(s, '*', out cloudTargetDiskLocationNonNull);
			if (cloudTargetDiskLocationNonNull != 0) {
				CloudTargetDiskLocation = new AwsDiskParams_SR();
				
				{
					AwsDiskParams_SR result = new AwsDiskParams_SR();
					result.Deserialize(s, '*');
					CloudTargetDiskLocation = result;
				}
				
			}			
			
			{
				bool result = false;
				BaseSerializable.DeserializeBool(s, '*', out result);
				IsNew = result;
			}
			
			int grainPoolIdNonNull = 0;
			BaseSerializable.DeserializeInt(s, '*', out grainPoolIdNonNull);
			if (grainPoolIdNonNull != 0) {
				GrainPoolId = 0;
				
				{
					UInt64 result = 0;
					BaseSerializable.DeserializeUlong(s, '*', out result);
					GrainPoolId = result;
				}
				
			}			
			
			// All fields have been read by now, so a stream carrying an extra field shows '<' here
			// instead of '>' and fails.
			s.Read(tmp, 0, 1);
			if (tmp[0] != '>') {
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		
		/// <summary>
		/// Top-level entry: '*' is not an expected terminator here, so meeting it first is reported
		/// as a FormatException.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (Deserialize(s, '*') == false) {
				throw new FormatException("main class deserialization failed");
			}
		}
		
		/// <summary>
		/// Orders lexicographically by the fields in serialization order and returns at the first
		/// difference. The argument must be a CreateView1_SR, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public override int CompareTo(object o)
		{
			CreateView1_SR obj = (CreateView1_SR)o;
			int result;
			
			{
				UInt64 tmp = MirrorIdentifier;
				result = tmp.CompareTo(obj.MirrorIdentifier);
			}
			if (result != 0) return result;
			
			result = ViewType.CompareTo(obj.ViewType);
			if (result != 0) return result;
			
			{
				UInt64 tmp = Checkpoint;
				result = tmp.CompareTo(obj.Checkpoint);
			}
			if (result != 0) return result;
			
			// bool.CompareTo puts false before true, so a present member sorts before an absent
			// one. For example, this non-null and the other null gives false.CompareTo(true) = -1.
			// Nested values are compared only when both are present.
			bool hypervisorDlpIsNull = (HypervisorDlp == null);
			bool objHypervisorDlpIsNull = (obj.HypervisorDlp == null);
			result = hypervisorDlpIsNull.CompareTo(objHypervisorDlpIsNull);
			if (result != 0) return result;
			if (!hypervisorDlpIsNull) {
				result = HypervisorDlp.CompareTo(obj.HypervisorDlp);
				if (result != 0) return result; 
			}
						
			bool cloudTargetDiskLocationIsNull = (CloudTargetDiskLocation == null);
			bool objCloudTargetDiskLocationIsNull = (obj.CloudTargetDiskLocation == null);
			result = cloudTargetDiskLocationIsNull.CompareTo(objCloudTargetDiskLocationIsNull);
			if (result != 0) return result;
			if (!cloudTargetDiskLocationIsNull) {
				result = CloudTargetDiskLocation.CompareTo(obj.CloudTargetDiskLocation);
				if (result != 0) return result; 
			}
						
			result = IsNew.CompareTo(obj.IsNew);
			if (result != 0) return result;
			
			bool grainPoolIdIsNull = (!GrainPoolId.HasValue);
			bool objGrainPoolIdIsNull = (!obj.GrainPoolId.HasValue);
			result = grainPoolIdIsNull.CompareTo(objGrainPoolIdIsNull);
			if (result != 0) return result;
			// The flags are equal at this point, so both values are absent and the instances
			// compare equal.
			if (grainPoolIdIsNull) return 0;
			{
				UInt64 tmp = GrainPoolId.Value;
				result = tmp.CompareTo(obj.GrainPoolId.Value);
			}
			if (result != 0) return result;
						
			return 0;
		}
		
		/// <summary>
		/// The exact runtime type must match, so an instance of a derived type never equals a base
		/// instance; after that, equality means CompareTo returns 0.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType()) {
				return false;
			}
			return (this.CompareTo(obj) == 0);
		}
		
		/// <summary>
		/// Sums the member hashes; a null nested member, or a GrainPoolId without a value, adds 0.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 0;
			result += MirrorIdentifier.GetHashCode();
			result += ViewType.GetHashCode();
			result += Checkpoint.GetHashCode();
			result += (HypervisorDlp == null) ? 0 : HypervisorDlp.GetHashCode();
			result += (CloudTargetDiskLocation == null) ? 0 : CloudTargetDiskLocation.GetHashCode();
			result += IsNew.GetHashCode();
			result += GrainPoolId.GetHashCode();
			return result;
		}
		
		/// <summary>
		/// Builds a readable Name=value list in decimal, unlike the hex wire form. Absent members
		/// print as NA, and a trailing space sits before the closing '&gt;'.
		/// </summary>
		public override string ToString() {
			StringBuilder result = new StringBuilder();
			result.Append("<");
			result.Append("MirrorIdentifier=");
			result.Append(MirrorIdentifier.ToString());
			result.Append(" ");
			result.Append("ViewType=");
			result.Append(ViewType.ToString());
			result.Append(" ");
			result.Append("Checkpoint=");
			result.Append(Checkpoint.ToString());
			result.Append(" ");
			result.Append("HypervisorDlp=");
			if (HypervisorDlp == null) {
				result.Append("NA");
			} else {
				result.Append(HypervisorDlp.ToString());
			}
			result.Append(" ");
			result.Append("CloudTargetDiskLocation=");
			if (CloudTargetDiskLocation == null) {
				result.Append("NA");
			} else {
				result.Append(CloudTargetDiskLocation.ToString());
			}
			result.Append(" ");
			result.Append("IsNew=");
			result.Append(IsNew.ToString());
			result.Append(" ");
			result.Append("GrainPoolId=");
			if (!GrainPoolId.HasValue) {
				result.Append("NA");
			} else {
				result.Append(GrainPoolId.ToString());
			}
			result.Append(" ");
			result.Append(">");
			return result.ToString();
		}
		
		/// <summary>
		/// ViewType receives any integer from 0 to 99 cast to the enum, whether or not a member has
		/// that value; Serialize still writes it as its number.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			
			MirrorIdentifier = BaseSerializable.NextUInt64(rand);
			
			ViewType = (ViewType_SR)rand.Next(0, 100);
			
			Checkpoint = BaseSerializable.NextUInt64(rand);
			
			// An odd draw creates and randomizes the member; an even draw sets it to null.
			bool hypervisorDlpNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
			if (hypervisorDlpNull) {
				HypervisorDlp = new DiskLocationParams_SR();
				HypervisorDlp.SetRandom(rand);
			} else {
				HypervisorDlp = null;
			}
			
			bool cloudTargetDiskLocationNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
			if (cloudTargetDiskLocationNull) {
				CloudTargetDiskLocation = new AwsDiskParams_SR();
				CloudTargetDiskLocation.SetRandom(rand);
			} else {
				CloudTargetDiskLocation = null;
			}
			
			// Next(0, 2) yields 0 or 1, so IsNew is true exactly when the draw is 1.
			IsNew = (byte)(rand.Next(0, 2)) != 0;
			
			bool grainPoolIdNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
			if (grainPoolIdNull) {
				GrainPoolId = 0;
				GrainPoolId = BaseSerializable.NextUInt64(rand);
			} else {
				GrainPoolId = null;
			}
		}
	}
}
