/*
 * Records the progress and outcome of a garbage-collection run as eight fields: four counters, an
 * optional finish time, a return code, a free-text detail string and a progress value. Serialize
 * writes each field in angle brackets in declaration order, and Deserialize reads them back in the
 * same order, so the two methods must change together. The optional finish time is encoded as a
 * presence flag, followed by the value only when it is present. CompareTo, Equals, GetHashCode and
 * ToString all treat a missing finish time as a distinct state.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{
	public class DssGarbageCollectionStatus_SR : BaseSerializable
	{
		public ulong Processed { get; protected set; }

		public ulong Survivors { get; protected set; }

		public ulong Deleted { get; protected set; }

		public ulong SecondsSinceStart { get; protected set; }

		public ulong? SecondsSinceFinish { get; protected set; }

		public ReturnCode_SR Result { get; protected set; }

		public String Details { get; protected set; }

		public ulong Progress { get; protected set; }

		public DssGarbageCollectionStatus_SR()
		{
			this.Processed = 0;
			this.Survivors = 0;
			this.Deleted = 0;
			this.SecondsSinceStart = 0;
			this.SecondsSinceFinish = null;
			this.Result = ReturnCode_SR.RC__SUCCESS;
			this.Details = "";
			this.Progress = 0;
		}

		public DssGarbageCollectionStatus_SR(ulong processed, ulong survivors, ulong deleted, ulong secondsSinceStart, ulong? secondsSinceFinish, ReturnCode_SR result, String details, ulong progress)
		{
			this.Processed = processed;
			this.Survivors = survivors;
			this.Deleted = deleted;
			this.SecondsSinceStart = secondsSinceStart;
			this.SecondsSinceFinish = secondsSinceFinish;
			this.Result = result;
			this.Details = details;
			this.Progress = progress;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			// Each counter is written as uppercase hex in its own brackets, so Processed = 26
			// appears as <1A>.
			s.Write(string.Format("<{0:X}>", this.Processed));
			s.Write(string.Format("<{0:X}>", this.Survivors));
			s.Write(string.Format("<{0:X}>", this.Deleted));
			s.Write(string.Format("<{0:X}>", this.SecondsSinceStart));
			// A flag field comes before the optional value: null writes <0> and nothing else,
			// while 16 writes <1><10>.
			int SecondsSinceFinishBin = (this.SecondsSinceFinish.HasValue) ? 1 : 0;
			s.Write(string.Format("<{0:X}>", SecondsSinceFinishBin));
			if(SecondsSinceFinishBin != 0) {
				s.Write(string.Format("<{0:X}>", this.SecondsSinceFinish));
			}
			s.Write(string.Format("<{0:X}>", (int)this.Result));
			// The string is written between quotes without escaping, so a value containing a
			// double quote is refused rather than written. Details = ok produces <"ok">.
			if(this.Details.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Details val=" + Details);
			s.Write("<\"" + this.Details + "\">");
			s.Write(string.Format("<{0:X}>", this.Progress));
			s.Write(">");
		}

		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] b = new char[2];
			s.Read(b, 0, 1); 
			if (b[0] == containerEndChar)
			{
				return false;
			}
			if (b[0] != '<') {
				throw new System.FormatException("class serialization does not start with '<'");
			} 
			ulong val1;
			DeserializeUlong(s, '*', out val1);
			this.Processed = val1;
			ulong val2;
			DeserializeUlong(s, '*', out val2);
			this.Survivors = val2;
			ulong val3;
			DeserializeUlong(s, '*', out val3);
			this.Deleted = val3;
			ulong val4;
			DeserializeUlong(s, '*', out val4);
			this.SecondsSinceStart = val4;
			int SecondsSinceFinishBin;
			DeserializeInt(s, '*', out SecondsSinceFinishBin);
			// The value field is read only when the flag is non-zero, mirroring Serialize. A zero
			// flag leaves SecondsSinceFinish as it was before the call.
			if (SecondsSinceFinishBin != 0) {
				this.SecondsSinceFinish = 0;
				ulong val;
				DeserializeUlong(s, '*', out val);
				this.SecondsSinceFinish = val;
			}
			ReturnCode_SR val5 = ReturnCode_SR.RC__SUCCESS;
			DeserializeEnum(s, '*', out val5);
			this.Result = val5;
			// Details is read after Result, matching the order in which Serialize wrote them.
			String val7 = "";
			DeserializeString(s, '*', out val7);
			this.Details = val7;
			ulong val6;
			DeserializeUlong(s, '*', out val6);
			this.Progress = val6;
			s.Read(b, 0, 1);
			if (b[0] != '>') {
				throw new System.FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			if (!this.Deserialize(s, '*')) {
				throw new System.FormatException("main class deserialization failed");
			}
		}
			
		public override int CompareTo(object o) {
			int ret;
			DssGarbageCollectionStatus_SR toCompare = (DssGarbageCollectionStatus_SR)o;
			ret = this.Processed.CompareTo(toCompare.Processed);
			if(ret != 0)
				return ret;
			ret = this.Survivors.CompareTo(toCompare.Survivors);
			if(ret != 0)
				return ret;
			ret = this.Deleted.CompareTo(toCompare.Deleted);
			if(ret != 0)
				return ret;
			ret = this.SecondsSinceStart.CompareTo(toCompare.SecondsSinceStart);
			if(ret != 0)
				return ret;
			// Presence is compared before the value. Because false sorts before true, a status
			// with no finish time orders before one that has it, and the values are compared only
			// when both have one.
			bool thisSecondsSinceFinishHasVal = this.SecondsSinceFinish.HasValue;
			bool toCompareSecondsSinceFinishHasVal = toCompare.SecondsSinceFinish.HasValue;
			ret = thisSecondsSinceFinishHasVal.CompareTo(toCompareSecondsSinceFinishHasVal);
			if(ret != 0)
				return ret;
			if (thisSecondsSinceFinishHasVal) {
				ret = this.SecondsSinceFinish.Value.CompareTo(toCompare.SecondsSinceFinish.Value);
				if(ret != 0)
					return ret;
			}
			ret = this.Result.CompareTo(toCompare.Result);
			if(ret != 0)
				return ret;
			// string.CompareTo is culture-sensitive, so the ordering of detail text follows the
			// current culture.
			ret = this.Details.CompareTo(toCompare.Details);
			if(ret != 0)
				return ret;
			ret = this.Progress.CompareTo(toCompare.Progress);
			if(ret != 0)
				return ret;
			return 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			} 
			else return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			hash += this.Processed.GetHashCode();
			hash += this.Survivors.GetHashCode();
			hash += this.Deleted.GetHashCode();
			hash += this.SecondsSinceStart.GetHashCode();
			// A nullable's hash is 0 when it is empty and the value's hash otherwise. Equal
			// instances agree on both presence and value, so they hash alike.
			hash += this.SecondsSinceFinish.GetHashCode();
			hash += this.Result.GetHashCode();
			hash += this.Details.GetHashCode();
			hash += this.Progress.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("Processed=");
			sb.Append(this.Processed.ToString());
			sb.Append(" ");
			sb.Append("Survivors=");
			sb.Append(this.Survivors.ToString());
			sb.Append(" ");
			sb.Append("Deleted=");
			sb.Append(this.Deleted.ToString());
			sb.Append(" ");
			sb.Append("SecondsSinceStart=");
			sb.Append(this.SecondsSinceStart.ToString());
			sb.Append(" ");
			sb.Append("SecondsSinceFinish=");
			// A missing finish time prints as NA, so it is not confused with zero seconds.
			if (!this.SecondsSinceFinish.HasValue) {
				sb.Append("NA");
			} else {
				sb.Append(this.SecondsSinceFinish.ToString());
			}
			sb.Append(" ");
			sb.Append("Result=");
			sb.Append(this.Result.ToString());
			sb.Append(" ");
			sb.Append("Details=");
			sb.Append(this.Details.ToString());
			sb.Append(" ");
			sb.Append("Progress=");
			sb.Append(this.Progress.ToString());
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}

		public override void SetRandom(Random rand)
		{
			this.Processed = NextUInt64(rand);
			this.Survivors = NextUInt64(rand);
			this.Deleted = NextUInt64(rand);
			this.SecondsSinceStart = NextUInt64(rand);
			// An odd draw makes the finish time present, giving roughly even odds of exercising
			// both encodings.
			bool addSecondsSinceFinish = (rand.Next(0, Int32.MaxValue) % 2 != 0);
			if (addSecondsSinceFinish) {
				this.SecondsSinceFinish = 0;
				this.SecondsSinceFinish = NextUInt64(rand);
			} else {
				this.SecondsSinceFinish = null;
			}
			// Result is cast from 0 to 99, not limited to named return codes.
			this.Result = (ReturnCode_SR)rand.Next(0, 100);
			this.Details = RandomString(rand);
			this.Progress = NextUInt64(rand);
		}
	}
}
