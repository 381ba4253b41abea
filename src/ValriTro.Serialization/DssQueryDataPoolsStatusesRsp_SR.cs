/*
 * Answers a status query with a return code and a map from data pool identifier to
 * DssDataPoolStatus_SR. Serialize writes the code, then the map as alternating hex keys and nested
 * statuses inside curly braces. Deserialize rebuilds the map by reading key and value pairs until
 * the closing brace. CompareTo sorts both maps by key before walking them, so comparison, and
 * therefore Equals, does not depend on the order in which entries were added.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
	public class DssQueryDataPoolsStatusesRsp_SR : BaseSerializable
	{
		public ReturnCode_SR ReturnCode { get; protected set; }

		public Dictionary<ulong, DssDataPoolStatus_SR> DataPoolsStatuses { get; protected set; }

		public DssQueryDataPoolsStatusesRsp_SR()
		{
			this.ReturnCode = ReturnCode_SR.RC__SUCCESS;
			this.DataPoolsStatuses = new Dictionary<ulong, DssDataPoolStatus_SR>();
		}

		public DssQueryDataPoolsStatusesRsp_SR(ReturnCode_SR returnCode, Dictionary<ulong, DssDataPoolStatus_SR> dataPoolsStatuses)
		{
			this.ReturnCode = returnCode;
			this.DataPoolsStatuses = dataPoolsStatuses;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			s.Write(string.Format("<{0:X}>", (int)this.ReturnCode));
			// DataPoolsStatuses dictionary serialization
			s.Write("{");
			// Entries are written in the dictionary's own enumeration order, so two equal maps may
			// serialize to different text. Key 5 mapped to a status gives <5> followed by that
			// status's own <...> block.
			foreach(KeyValuePair<ulong, DssDataPoolStatus_SR> kvp in this.DataPoolsStatuses)
			{
				s.Write(string.Format("<{0:X}>", kvp.Key));
				kvp.Value.Serialize(s);
			}
			s.Write("}");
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
			ReturnCode_SR val1 = ReturnCode_SR.RC__SUCCESS;
			DeserializeEnum(s, '*', out val1);
			this.ReturnCode = val1;
			if(this.DataPoolsStatuses.Count > 0) 
				throw new System.FormatException("DataPoolsStatuses is not empty");
			s.Read(b, 0, 1);
			if (b[0] != '{') {
				throw new System.FormatException("Dictionary serialization does not start with '}'");
			}
			while(true) {
				bool keyReadSucceed;
				ulong key;
				// The key is read with '}' as its end character. A false result is the only way
				// the loop ends normally, and after it the next character must be '>'.
				keyReadSucceed= DeserializeUlong(s, '}', out key);
				if(!keyReadSucceed) {
					break;
				}
				DssDataPoolStatus_SR val = new DssDataPoolStatus_SR();
				// The value is also read with '}' as its end character. A brace right after a key
				// means the pair is incomplete, so this raises an exception instead of ending the
				// loop.
				bool valReadSucceed = val.Deserialize(s, '}');
				if(valReadSucceed) {
					// The indexer keeps the last value when a key repeats in the input.
					this.DataPoolsStatuses[key] = val;
				}
				else {
					throw new System.Exception("Unexpected dictionary value format");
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
			DssQueryDataPoolsStatusesRsp_SR toCompare = (DssQueryDataPoolsStatusesRsp_SR)o;
			ret = this.ReturnCode.CompareTo(toCompare.ReturnCode);
			if(ret != 0)
				return ret;
			// Maps of different size order by entry count alone; 2 entries against 4 returns -2.
			if(this.DataPoolsStatuses.Count != toCompare.DataPoolsStatuses.Count) {
				return this.DataPoolsStatuses.Count - toCompare.DataPoolsStatuses.Count;
			}
			// create sorted dictionaries for comparing
		SortedDictionary<ulong, DssDataPoolStatus_SR> thisSorted = new SortedDictionary<ulong, DssDataPoolStatus_SR>(this.DataPoolsStatuses);
		SortedDictionary<ulong, DssDataPoolStatus_SR> toCompareSorted = new SortedDictionary<ulong, DssDataPoolStatus_SR>(toCompare.DataPoolsStatuses);
			// Both counts are equal at this point, so both enumerators run out together and the &&
			// never skips an entry.
			var thisEnum = thisSorted.GetEnumerator();
			var toCompareEnum = toCompareSorted.GetEnumerator();
			while(thisEnum.MoveNext() && toCompareEnum.MoveNext()) {
				var thisKVP = thisEnum.Current;
				var toCompareKVP = toCompareEnum.Current;
				// compare keys
				ret = thisKVP.Key.CompareTo(toCompareKVP.Key);
				if(ret != 0)
					return ret;
				// compare values
				ret = thisKVP.Value.CompareTo(toCompareKVP.Value);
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
			hash += this.ReturnCode.GetHashCode();
			// This hashes the dictionary keys, summed so that the enumeration order does not matter.
			foreach(ulong key in this.DataPoolsStatuses.Keys)
				hash += key.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("ReturnCode=");
			sb.Append(this.ReturnCode.ToString());
			sb.Append(" ");
			sb.Append("DataPoolsStatuses=");
			sb.Append("{");
			foreach(KeyValuePair<ulong, DssDataPoolStatus_SR> kvp in this.DataPoolsStatuses)
			{
				sb.Append(kvp.Key + "=>");
				sb.Append(kvp.Value + " ");
			}
			sb.Append("}");
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}

		public override void SetRandom(Random rand)
		{
			this.ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
			int numOfOps = rand.Next(0, 1000);
			for(int i=0; i<numOfOps; i++)
			{
				ulong rndKey = 0;
				rndKey = NextUInt64(rand);
				DssDataPoolStatus_SR rndVal = new DssDataPoolStatus_SR();
				rndVal.SetRandom(rand);
				// Random keys that collide overwrite earlier entries, so the map can end up with
				// fewer than numOfOps entries.
				this.DataPoolsStatuses[rndKey] = rndVal;
			}
		}
	}
}
