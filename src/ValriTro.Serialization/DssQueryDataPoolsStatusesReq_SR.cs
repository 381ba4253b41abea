/*
 * Requests statuses for a list of data pool identifiers. Serialize writes the identifiers as hex
 * fields inside square brackets, nested in the outer angle brackets, and Deserialize reads them
 * until the list's closing bracket. Comparison, equality and hashing all follow list order.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
	public class DssQueryDataPoolsStatusesReq_SR : BaseSerializable
	{
		public List<ulong> DataPoolIds { get; protected set; }

		public DssQueryDataPoolsStatusesReq_SR()
		{
			this.DataPoolIds = new List<ulong>();
		}

		public DssQueryDataPoolsStatusesReq_SR(List<ulong> dataPoolIds)
		{
			this.DataPoolIds = dataPoolIds;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			// Identifiers 1 and 255 give <[<1><FF>]>, and an empty list gives <[]>.
			s.Write("[");
			for(int DataPoolIdsIter=0; DataPoolIdsIter<this.DataPoolIds.Count; DataPoolIdsIter++)
			{
				s.Write(string.Format("<{0:X}>", this.DataPoolIds[DataPoolIdsIter]));
			}
			s.Write("]");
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
			//deserialize list
			if(this.DataPoolIds.Count > 0) 
				throw new System.FormatException("DataPoolIds is not empty");
			// The opening '[' is consumed here, so each element read below starts at that
			// element's own '<'.
			s.Read(b, 0, 1);
			if (b[0] != '[') {
				throw new System.FormatException("List serialization does not start with '['");
			}
			// Each pass reads one element with ']' as the end character, and a false result ends
			// the loop. That failed read has to consume the ']', because the next character read
			// is expected to be '>'.
			while(true) {
				ulong e;
				bool readSucceed = DeserializeUlong(s, ']', out e);
				if(readSucceed) {
					this.DataPoolIds.Add(e);
				} else {
					break;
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
			DssQueryDataPoolsStatusesReq_SR toCompare = (DssQueryDataPoolsStatusesReq_SR)o;
			// A longer list orders after a shorter one regardless of contents; 3 elements against
			// 5 returns -2. Equal lengths fall through to an element-by-element comparison.
			if(this.DataPoolIds.Count != toCompare.DataPoolIds.Count) {
				return this.DataPoolIds.Count - toCompare.DataPoolIds.Count;
			}
			for(int i=0; i<this.DataPoolIds.Count; i++) {
				ret = this.DataPoolIds[i].CompareTo(toCompare.DataPoolIds[i]);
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
			// This hashes the list contents in order.
			foreach (ulong id in this.DataPoolIds)
				hash = unchecked(hash * 31 + id.GetHashCode());
			return hash;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("DataPoolIds=");
			sb.Append("[");
			for (int i = 0; i < this.DataPoolIds.Count; i++) {
				sb.Append(this.DataPoolIds[i] + " ");
			}
			sb.Append("]");
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}

		public override void SetRandom(Random rand)
		{
			// Appends between 0 and 999 random identifiers to whatever the list already holds.
			int numOfOps = rand.Next(0, 1000);
			for(int i=0; i<numOfOps; i++)
			{
				ulong rndVal = 0;
				rndVal = NextUInt64(rand);
				this.DataPoolIds.Add(rndVal);
			}
		}
	}
}
