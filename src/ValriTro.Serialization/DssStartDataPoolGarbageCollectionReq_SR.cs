/*
 * Asks for garbage collection of one data pool. It carries the pool identifier, a required list of
 * RepPath_SR values and an optional second list that may be null. Serialize writes the identifier,
 * then the required list in square brackets, then a presence flag and, only when the flag is 1,
 * the optional list; Deserialize reads the same sequence. CompareTo walks the identifier, the
 * required list and then the optional list, and Equals and GetHashCode are built on those same
 * fields.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
	public class DssStartDataPoolGarbageCollectionReq_SR : BaseSerializable
	{
		public ulong DataPoolId { get; protected set; }

		public List<RepPath_SR> ValidDoms { get; protected set; }

		public List<RepPath_SR> InvalidDomsHint { get; protected set; }

		public DssStartDataPoolGarbageCollectionReq_SR()
		{
			this.DataPoolId = 0;
			this.ValidDoms = new List<RepPath_SR>();
			// The default instance has no optional list, so serializing it writes the flag <0> and
			// no second bracket pair.
			this.InvalidDomsHint = null;
		}

		public DssStartDataPoolGarbageCollectionReq_SR(ulong dataPoolId, List<RepPath_SR> validDoms, List<RepPath_SR> invalidDomsHint)
		{
			this.DataPoolId = dataPoolId;
			this.ValidDoms = validDoms;
			this.InvalidDomsHint = invalidDomsHint;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			s.Write(string.Format("<{0:X}>", this.DataPoolId));
			s.Write("[");
			for(int ValidDomsIter=0; ValidDomsIter<this.ValidDoms.Count; ValidDomsIter++)
			{
				this.ValidDoms[ValidDomsIter].Serialize(s);
			}
			s.Write("]");
			// With DataPoolId 1, an empty required list and a null hint, the output is <<1>[]<0>>.
			// A non-null empty hint gives <<1>[]<1>[]> instead.
			int InvalidDomsHintBin = ( this.InvalidDomsHint == null ) ? 0 : 1;
			s.Write(string.Format("<{0:X}>", InvalidDomsHintBin));
			if(InvalidDomsHintBin != 0) {
				s.Write("[");
				for(int InvalidDomsHintIter=0; InvalidDomsHintIter<this.InvalidDomsHint.Count; InvalidDomsHintIter++)
				{
					this.InvalidDomsHint[InvalidDomsHintIter].Serialize(s);
				}
				s.Write("]");
			}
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
			this.DataPoolId = val1;
			//deserialize list
			if(this.ValidDoms.Count > 0) 
				throw new System.FormatException("ValidDoms is not empty");
			s.Read(b, 0, 1);
			if (b[0] != '[') {
				throw new System.FormatException("List serialization does not start with '['");
			}
			while(true) {
				// Each element gets a new RepPath_SR, read with ']' as its end character. A false
				// return ends the list, and the flag field is read right after it.
				RepPath_SR f = new RepPath_SR();
				bool readSucceed = f.Deserialize(s, ']');
				if(readSucceed) {
					this.ValidDoms.Add(f);
				} else {
					break;
				}
			}
			int InvalidDomsHintBin;
			DeserializeInt(s, '*', out InvalidDomsHintBin);
			if (InvalidDomsHintBin != 0) {
				// A zero flag leaves InvalidDomsHint as it was, which is null for a
				// default-constructed instance. A non-zero flag replaces it with a new list that
				// the loop below fills.
				this.InvalidDomsHint = new List<RepPath_SR>();
				//deserialize list
				if(this.InvalidDomsHint.Count > 0) 
					throw new System.FormatException("InvalidDomsHint is not empty");
				s.Read(b, 0, 1);
				if (b[0] != '[') {
					throw new System.FormatException("List serialization does not start with '['");
				}
				while(true) {
					RepPath_SR j = new RepPath_SR();
					bool readSucceed = j.Deserialize(s, ']');
					if(readSucceed) {
						this.InvalidDomsHint.Add(j);
					} else {
						break;
					}
				}
			}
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
			DssStartDataPoolGarbageCollectionReq_SR toCompare = (DssStartDataPoolGarbageCollectionReq_SR)o;
			ret = this.DataPoolId.CompareTo(toCompare.DataPoolId);
			if(ret != 0)
				return ret;
			// Required lists of different lengths are ordered by the length difference; 1 path
			// against 3 returns -2.
			if(this.ValidDoms.Count != toCompare.ValidDoms.Count) {
				return this.ValidDoms.Count - toCompare.ValidDoms.Count;
			}
			for(int i=0; i<this.ValidDoms.Count; i++) {
				ret = this.ValidDoms[i].CompareTo(toCompare.ValidDoms[i]);
				if(ret != 0)
					return ret;
			}
			// A null hint counts as true here, and true sorts after false. A request without hints
			// therefore orders after one that has a list, even an empty one.
			bool thisInvalidDomsHintIsNull = this.InvalidDomsHint == null;
			bool toCompareInvalidDomsHintIsNull = toCompare.InvalidDomsHint == null;
			ret = thisInvalidDomsHintIsNull.CompareTo(toCompareInvalidDomsHintIsNull);
			if(ret != 0)
				return ret;
			// Both hints are null at this point, so nothing further can differ.
			if (thisInvalidDomsHintIsNull)
				return 0;
			if(this.InvalidDomsHint.Count != toCompare.InvalidDomsHint.Count) {
				return this.InvalidDomsHint.Count - toCompare.InvalidDomsHint.Count;
			}
			for(int i=0; i<this.InvalidDomsHint.Count; i++) {
				ret = this.InvalidDomsHint[i].CompareTo(toCompare.InvalidDomsHint[i]);
				if(ret != 0)
					return ret;
			}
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
			hash += this.DataPoolId.GetHashCode();
			// These hash the list sizes, which equal instances always share.
			hash += this.ValidDoms.Count.GetHashCode();
			hash += (this.InvalidDomsHint == null) ? 0 : this.InvalidDomsHint.Count.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("DataPoolId=");
			sb.Append(this.DataPoolId.ToString());
			sb.Append(" ");
			sb.Append("ValidDoms=");
			sb.Append("[");
			for (int i = 0; i < this.ValidDoms.Count; i++) {
				sb.Append(this.ValidDoms[i] + " ");
			}
			sb.Append("]");
			sb.Append(" ");
			sb.Append("InvalidDomsHint=");
			// NA marks a null hint, keeping it distinct from an empty list, which prints as [].
			if (this.InvalidDomsHint == null) {
				sb.Append("NA");
			} else {
				sb.Append("[");
				for (int i = 0; i < this.InvalidDomsHint.Count; i++) {
					sb.Append(this.InvalidDomsHint[i] + " ");
				}
				sb.Append("]");
			}
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}

		public override void SetRandom(Random rand)
		{
			this.DataPoolId = NextUInt64(rand);
			// Appends 0 to 999 random paths to the existing required list.
			int ValidDomsNumOfOps = rand.Next(0, 1000);
			for(int i=0; i<ValidDomsNumOfOps; i++)
			{
				RepPath_SR ValidDomsVal = new RepPath_SR();
				ValidDomsVal.SetRandom(rand);
				this.ValidDoms.Add(ValidDomsVal);
			}
			// An odd draw makes the hint present, so about half of the random requests exercise
			// the flagged encoding.
			bool addInvalidDomsHint = (rand.Next(0, Int32.MaxValue) % 2 != 0);
			if (addInvalidDomsHint) {
				this.InvalidDomsHint = new List<RepPath_SR>();
				int InvalidDomsHintNumOfOps = rand.Next(0, 1000);
				for(int i=0; i<InvalidDomsHintNumOfOps; i++)
				{
					RepPath_SR InvalidDomsHintVal = new RepPath_SR();
					InvalidDomsHintVal.SetRandom(rand);
					this.InvalidDomsHint.Add(InvalidDomsHintVal);
				}
			} else {
				this.InvalidDomsHint = null;
			}
		}
	}
}
