/*
 * Maps 64-bit keys to VolumeState_SR values and converts the map to and from bracketed text.
 * Serialize writes '{', then for each entry a hex key field followed by the value's own
 * serialization, then '}', all inside an outer '<' ... '>'. Deserialize reads key/value pairs
 * until the key read reports false, parsing each value with '}' as its end character. Because
 * dictionary enumeration order is not defined, CompareTo sorts both maps by key before walking
 * them, which keeps equality independent of insertion order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class VolumeStates_SR : BaseSerializable
	{

		public Dictionary<UInt64, VolumeState_SR> States { get; protected set; }

		public VolumeStates_SR()
		{
			States = new Dictionary<UInt64, VolumeState_SR>();
		}
		
		/// <summary>
		/// Stores the caller's dictionary reference, not a copy.
		/// </summary>
		public VolumeStates_SR(Dictionary<UInt64, VolumeState_SR> states)
		{
			States = states;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region States
			s.Write("{");
			foreach (var kvp in States)
			{
				s.Write(String.Format("<{0:X}>", kvp.Key));
				kvp.Value.Serialize(s);
			}
			s.Write("}");
			#endregion // States
			s.Write(">");
		}

		/// returns false when nothing else in stream
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			bool res;
			char[] ca = new char[2];

			// check for container end
			s.Read(ca, 0, 1);
			if (ca[0] == containerEndChar)
			{
				// nothing more to read from stream
				return false;
			}
			if (ca[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}


			#region States
			{
				// Reading into a non-empty map throws, so each deserialization needs a freshly
				// constructed instance.
				if (States.Count > 0)
					throw new FormatException("States is not empty");

				// expected start
				s.Read(ca, 0, 1);
				if (ca[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'");

				while (true)
				{
					UInt64 tempKey = 0;
					res = DeserializeUlong(s, '}', out tempKey);
					if (!res)
					{
						break;
					}

					VolumeState_SR tempVal = new VolumeState_SR();
					res = tempVal.Deserialize(s, '}');
					if (res)
					{
						// A key that appears twice in the text keeps the value read last.
						States[tempKey] = tempVal;
					}
					else
					{
						// A key with no value after it is a format error, whereas a failed key
						// read simply ends the map.
						throw new Exception("Unexpected dictionary value format");
					}
				}

				// expected end - consume it
				s.Read(ca, 0, 1);
				if (ca[0] != '>')
				{
					throw new FormatException("class serialization does not end with '>'");
				}

			}
			#endregion // States

			return true;
		}

		/// deserializes to this instance, returns when reaches the end of the stream
		public override void Deserialize(StreamReader s)
		{
			// read instance seriazliation into this instance
			bool containerEndFound = Deserialize(s, '*');

			if (!containerEndFound)
			{
				throw new FormatException("main class deserialization failed");
			}
		}

		public override int CompareTo(Object o)
		{
			int res;
			var other = (VolumeStates_SR)o;
			#region States
			if (States.Count != other.States.Count)
			{
				// Maps with fewer entries sort first; with equal counts both enumerators run out
				// together, so the && in the loop never skips a pair.
				return States.Count - other.States.Count;
			}

			// Example: {5:a, 2:b} and {2:b, 5:c} are both walked in key order 2 then 5, so they
			// first differ at key 5, where a and c decide.
			var sortedTemp = new SortedDictionary<UInt64, VolumeState_SR>(States);
			var sortedOther = new SortedDictionary<UInt64, VolumeState_SR>(other.States);

			var tempEnum = sortedTemp.GetEnumerator();
			var otherEnum = sortedOther.GetEnumerator();
			while (tempEnum.MoveNext() && otherEnum.MoveNext())
			{
				var attkvp = tempEnum.Current;
				var othkvp = otherEnum.Current;

				res = attkvp.Key.CompareTo(othkvp.Key);
				if (res != 0) return res;
				res = attkvp.Value.CompareTo(othkvp.Value);
				if (res != 0) return res;
			}

			return 0;
			#endregion // States
		}

		public override bool Equals(Object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}
		public override int GetHashCode()
		{
			int hc = 0;
			// This hashes the count and keys, independent of insertion order.
			unchecked
			{
				// Leaving values out still fits equality, since equal maps always share their keys
				// and count.
				hc += States.Count;
				foreach (var kvp in States)
					hc += kvp.Key.GetHashCode();
			}
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("States=");
			mySb.Append("{");
			foreach (var kvp in States)
			{
				mySb.Append(kvp.Key + "=>");
				mySb.Append(kvp.Value + " ");
			}
			mySb.Append("}");
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region States
			int maximumType = rand.Next(0, 1000);
			for (int i = 0; i < maximumType; ++i)
			{
				UInt64 TempStates_Key = 0;
				TempStates_Key = NextUInt64(rand);
				var TempStates_Val = new VolumeState_SR();
				TempStates_Val.SetRandom(rand);
				// Repeated random keys overwrite earlier ones and entries are added to any already
				// present, so the final count is not fixed by maximumType.
				this.States[TempStates_Key] = TempStates_Val;
			}
			#endregion // States
		}

	}
}
