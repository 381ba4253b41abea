/*
 * Carries the same view-creation parameters as CreateView1_SR plus an optional ProcessingOrder,
 * and reads and writes them in a bracketed hexadecimal text form. Its wire form matches
 * CreateView1_SR field for field, then appends a presence flag and, when set, the ProcessingOrder
 * value before the closing '>'. Serialize and Deserialize must keep the same member order, which
 * CompareTo, ToString and SetRandom also follow. Equality and hashing rest on CompareTo and on the
 * member hashes.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class CreateView_SR: BaseSerializable
	{
	
	#region props
		public UInt64 MirrorIdentifier { get; protected set; }
		public ViewType_SR ViewType { get; protected set; }
		public UInt64 Checkpoint { get; protected set; }
		public DiskLocationParams_SR HypervisorDlp { get; protected set; }
		public AwsDiskParams_SR CloudTargetDiskLocation { get; protected set; }
		public bool IsNew { get; protected set; }
		public UInt64? GrainPoolId { get; protected set; }
		/// <summary>
		/// An optional 32-bit value that comes last in every method; null is written as a 0 flag
		/// with no value after it.
		/// </summary>
		public UInt32? ProcessingOrder { get; protected set; }
	#endregion
		
		/// <summary>
		/// The defaults leave ProcessingOrder and the other optional members null, and Deserialize
		/// keeps them null when their flags read 0.
		/// </summary>
		public CreateView_SR()
		{
			MirrorIdentifier = 0;
			ViewType = ViewType_SR.VIEW_TYPE__NONE;
			Checkpoint = 0;
			HypervisorDlp = null;
			CloudTargetDiskLocation = null;
			IsNew = false;
			GrainPoolId = null;
			ProcessingOrder = null;
		}
		
		/// <summary>
		/// Takes every value as given, including null for the optional members; nothing here checks
		/// ViewType against the enum's names.
		/// </summary>
		public CreateView_SR(
				UInt64 mirrorIdentifier,
				ViewType_SR viewType,
				UInt64 checkpoint,
				DiskLocationParams_SR hypervisorDlp,
				AwsDiskParams_SR cloudTargetDiskLocation,
				bool isNew,
				UInt64? grainPoolId,
				UInt32? processingOrder)
		{
			MirrorIdentifier = mirrorIdentifier;
			ViewType = viewType;
			Checkpoint = checkpoint;
			HypervisorDlp = hypervisorDlp;
			CloudTargetDiskLocation = cloudTargetDiskLocation;
			IsNew = isNew;
			GrainPoolId = grainPoolId;
			ProcessingOrder = processingOrder;
		}

		/// <summary>
		/// Each value is written as '&lt;' plus uppercase hex plus '&gt;' inside one outer pair.
		/// For example, ProcessingOrder 26 ends the output with &lt;1&gt;&lt;1A&gt;&gt;, while null
		/// ends it with &lt;0&gt;&gt;.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			s.Write(String.Format("<{0:X}>", MirrorIdentifier));
			s.Write(String.Format("<{0:X}>", (int)ViewType));
			s.Write(String.Format("<{0:X}>", Checkpoint));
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
			// Writing the flag before the value lets a reader tell whether a value follows without
			// knowing its length.
			int grainPoolIdNonNull = (!GrainPoolId.HasValue) ? 0 : 1;
			s.Write(String.Format("<{0:X}>", grainPoolIdNonNull));
			if (grainPoolIdNonNull != 0) {
				s.Write(String.Format("<{0:X}>", GrainPoolId));
			}
			int processingOrderNonNull = (!ProcessingOrder.HasValue) ? 0 : 1;
			s.Write(String.Format("<{0:X}>", processingOrderNonNull));
			if (processingOrderNonNull != 0) {
				s.Write(String.Format("<{0:X}>", ProcessingOrder));
			}
			s.Write(">");
		}
		
		/// <summary>
		/// A first character equal to containerEndChar returns false after consuming only that
		/// character, so a caller reading a sequence can stop at its terminator. Any other
		/// character except '&lt;' throws FormatException. Each field is then read with '*' as the
		/// helper's end character, in Serialize's order.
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
			
			// A zero flag skips the nested read and leaves the property unchanged, so only a fresh
			// instance is left holding null.
			int hypervisorDlpNonNull = 0;
			BaseSerializable.DeserializeInt(s, '*', out hypervisorDlpNonNull);
			if (hypervisorDlpNonNull != 0) {
				HypervisorDlp = new DiskLocationParams_SR();
				
				{
					DiskLocationParams_SR result = new DiskLocationParams_SR();
					// This stream is shared with the nested reader, which must consume exactly its
					// own group before the next flag is read.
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
			
			// This trailing group is the only part not in CreateView1_SR's format; every earlier
			// field has the same layout in both.
			int processingOrderNonNull = 0;
			BaseSerializable.DeserializeInt(s, '*', out processingOrderNonNull);
			if (processingOrderNonNull != 0) {
				ProcessingOrder = 0;
				
				{
					UInt32 result = 0;
					// Read with the 32-bit helper to match the UInt32 that Serialize writes.
					BaseSerializable.DeserializeUint(s, '*', out result);
					ProcessingOrder = result;
				}
				
			}			
			
			// Every field has been consumed, so anything other than '>' here, such as the start of
			// an extra field, throws FormatException.
			s.Read(tmp, 0, 1);
			if (tmp[0] != '>') {
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		
		/// <summary>
		/// Top-level entry: the end character '*' is not expected first here, so a false result
		/// becomes a FormatException.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (Deserialize(s, '*') == false) {
				throw new FormatException("main class deserialization failed");
			}
		}
		
		/// <summary>
		/// Compares field by field in serialization order and returns at the first difference. A
		/// present optional member sorts before an absent one, because bool.CompareTo puts false
		/// before true. Passing anything other than a CreateView_SR makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public override int CompareTo(object o)
		{
			CreateView_SR obj = (CreateView_SR)o;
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
			// Unlike the last member, a tie on GrainPoolId falls through, so ProcessingOrder can
			// still decide the order.
			if (!grainPoolIdIsNull) {
				UInt64 tmp = GrainPoolId.Value;
				result = tmp.CompareTo(obj.GrainPoolId.Value);
				if (result != 0) return result;
			}
						
			bool processingOrderIsNull = (!ProcessingOrder.HasValue);
			bool objProcessingOrderIsNull = (!obj.ProcessingOrder.HasValue);
			result = processingOrderIsNull.CompareTo(objProcessingOrderIsNull);
			if (result != 0) return result;
			// Both flags are equal here, so both values are absent and the instances compare
			// equal.
			if (processingOrderIsNull) return 0;
			{
				UInt32 tmp = ProcessingOrder.Value;
				result = tmp.CompareTo(obj.ProcessingOrder.Value);
			}
			if (result != 0) return result;
						
			return 0;
		}
		
		/// <summary>
		/// A derived type never equals this type, because the runtime types must match exactly
		/// before CompareTo is consulted.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType()) {
				return false;
			}
			return (this.CompareTo(obj) == 0);
		}
		
		/// <summary>
		/// Adding the hashes makes the sum independent of member order, so instances that differ
		/// only by swapped values can collide. Nullable members without a value add 0.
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
			result += ProcessingOrder.GetHashCode();
			return result;
		}
		
		/// <summary>
		/// Produces Name=value pairs in decimal rather than the hex wire form, with NA for absent
		/// members and a trailing space before '&gt;'.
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
			result.Append("ProcessingOrder=");
			if (!ProcessingOrder.HasValue) {
				result.Append("NA");
			} else {
				result.Append(ProcessingOrder.ToString());
			}
			result.Append(" ");
			result.Append(">");
			return result.ToString();
		}
		
		/// <summary>
		/// Each property is drawn from rand; ViewType becomes an integer from 0 to 99 cast to the
		/// enum, whether or not a member has that value.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			
			MirrorIdentifier = BaseSerializable.NextUInt64(rand);
			
			ViewType = (ViewType_SR)rand.Next(0, 100);
			
			Checkpoint = BaseSerializable.NextUInt64(rand);
			
			// An odd draw creates the nested member and randomizes it; an even draw sets it to
			// null.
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
			
			// Next(0, 2) returns 0 or 1, so IsNew is true only for 1.
			IsNew = (byte)(rand.Next(0, 2)) != 0;
			
			bool grainPoolIdNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
			if (grainPoolIdNull) {
				GrainPoolId = 0;
				GrainPoolId = BaseSerializable.NextUInt64(rand);
			} else {
				GrainPoolId = null;
			}
			
			// The same odd/even rule decides whether ProcessingOrder gets a random 32-bit value or
			// stays null.
			bool processingOrderNull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
			if (processingOrderNull) {
				ProcessingOrder = 0;
				ProcessingOrder = BaseSerializable.NextUInt32(rand);
			} else {
				ProcessingOrder = null;
			}
		}
	}
}
