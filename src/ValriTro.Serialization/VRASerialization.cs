/*
 * Defines checkpoint request and response records keyed by 64-bit mirror identifiers, each of
 * which writes itself to a text stream as a '<...>' group holding hexadecimal numbers in '<X>'
 * tokens, dictionaries in '{...}' and byte arrays in '[...]'. Every class pairs Serialize with a
 * two-argument Deserialize that returns false when the first character read is the enclosing
 * container's end character; a parent dictionary loop uses that false to stop. A one-argument
 * Deserialize passes '*' and turns that false into a FormatException. CheckpointStatus_SR embeds a
 * CheckpointIdentifierBitmap_SR, and QueryCheckpointsRsp_SR maps mirror identifiers to
 * CheckpointStatus_SR values, so both writing and parsing recurse through them in that order.
 * CompareTo, Equals and GetHashCode compare contents and ignore dictionary insertion order, and
 * SetRandom fills an instance with random contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.Win32;

namespace ValriTro.Serialization
{
	/*
	Query checkpoints class.
	This structure is used for returning set of checkpoint identifiers per each VM mirror.
   */
	public class QueryCheckpoints_SR : BaseSerializable
	{
		/// <summary>
		/// The protected setter lets only this class and subclasses replace the dictionary, but
		/// callers can still add or remove entries through the getter.
		/// </summary>
		public Dictionary<UInt64, UInt64> MirrorIdentifiersToOldestCheckpoints { get; protected set; }

		//*********************************************************************
		//Constructors
		//*********************************************************************
		public QueryCheckpoints_SR()
		{
			// An empty dictionary is required, because Deserialize throws if any entry is already
			// present.
			this.MirrorIdentifiersToOldestCheckpoints = new Dictionary<UInt64, UInt64>();
		}

		public QueryCheckpoints_SR(Dictionary<UInt64, UInt64> mirrorIdentifiersToOldestCheckpoints)
		{
			// The caller's dictionary is stored by reference, so later changes made by the caller
			// show up in this instance and in its serialized form.
			this.MirrorIdentifiersToOldestCheckpoints = mirrorIdentifiersToOldestCheckpoints;
		}

		//*********************************************************************
		// Serialize/Deserialize
		//*********************************************************************
		public override void Serialize(StreamWriter s)
		{
			// For a map {1 => 16, 2 => 32} the output is "<{<1><10><2><20>}>": an outer class
			// group, then each key token followed by its value token inside braces.
			s.Write("<");

			s.Write("{");
			foreach (var val in this.MirrorIdentifiersToOldestCheckpoints)
			{
				// The "X" format gives uppercase hexadecimal with no prefix or padding, so 255 is
				// written as "FF" and 0 as "0".
				s.Write(String.Format("<{0:X}>", val.Key));
				s.Write(String.Format("<{0:X}>", val.Value));
			}
			s.Write("}");

			s.Write(">");
		}

		//*********************************************************************
		public bool Deserialize(StreamReader s, Char containerEndChar)
		{
			char[] buffer = new char[2];
			// One character is read into the first slot, and it decides between the container-end
			// case, a normal start, and a format error.
			s.Read(buffer, 0, 1);

			// When this object is an element of a larger container, reading that container's end
			// character here means there are no more elements, and the caller stops looping.
			if (buffer[0] == containerEndChar)
				return false;

			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			// Deserialize fills the existing dictionary instead of replacing it, so it refuses a
			// non-empty one rather than mix old and parsed entries.
			if (this.MirrorIdentifiersToOldestCheckpoints.Count > 0)
				throw new FormatException("MirrorIdentifiersToOldestCheckpoints is not empty");
			s.Read(buffer, 0, 1);
			if (buffer[0] != '{')
				throw new FormatException("Dictionary serialization does not start with '}'");

			UInt64 key, value;
			bool ok;
			while (true)
			{
				key = 0;
				// '}' is passed as the end character, and a false result ends the loop. The
				// closing brace is not read again after the loop, so the next character read must
				// be the class's '>'.
				ok = DeserializeUlong(s, '}', out key);
				if (!ok)
				{
					break; // data is finished
				}
				else
				{
					value = 0;
					ok = DeserializeUlong(s, '}', out value);
					if (ok)
					{
						// The indexer is used instead of Add, so a key that appears twice in the
						// input keeps its last value and does not throw.
						this.MirrorIdentifiersToOldestCheckpoints[key] = value;
					}
					else
					{
						// A key that is followed directly by the closing brace, with no value
						// token, ends up here.
						throw new Exception("Unexpected dictionary value format");
					}
				}
			}
			// This checks the class terminator that Serialize writes after the dictionary's
			// closing brace.
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			// The top-level entry point passes '*', so any input whose first character is '*' is
			// reported as a failed parse instead of an empty object.
			bool ok = this.Deserialize(s, '*');
			if (!ok)
				throw new FormatException("main class deserialization failed");
		}

		public override int CompareTo(Object o)
		{
			int cmp;
			QueryCheckpoints_SR obj = (QueryCheckpoints_SR)o;
			// Smaller maps sort first, and the result is the raw count difference: 3 entries
			// against 5 entries returns -2.
			if (this.MirrorIdentifiersToOldestCheckpoints.Count != obj.MirrorIdentifiersToOldestCheckpoints.Count)
			{
				return this.MirrorIdentifiersToOldestCheckpoints.Count - obj.MirrorIdentifiersToOldestCheckpoints.Count;
			}
			// Sorted copies give both maps the same key order, so two maps built in different
			// insertion orders compare equal.
			var dictA = new SortedDictionary<UInt64, UInt64>(this.MirrorIdentifiersToOldestCheckpoints);
			var dictB = new SortedDictionary<UInt64, UInt64>(obj.MirrorIdentifiersToOldestCheckpoints);
			var enumA = dictA.GetEnumerator();
			var enumB = dictB.GetEnumerator();
			// The counts are already equal here, so both enumerators run out on the same step. The
			// first differing key decides the result, and if all keys match, the first differing
			// value decides it.
			while (enumA.MoveNext() && enumB.MoveNext())
			{
				var valA = enumA.Current;
				var valB = enumB.Current;
				cmp = valA.Key.CompareTo(valB.Key);
				if (cmp != 0)
					return cmp;
				cmp = valA.Value.CompareTo(valB.Value);
				if (cmp != 0)
					return cmp;
			}
			return 0;
		}

		public override bool Equals(Object obj)
		{
			// Checking the exact runtime type first means the cast in CompareTo only ever sees an
			// instance of this same class when called from here.
			if (null == obj || GetType() != obj.GetType())
				return false;
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			// Each pair contributes key XOR value to a sum, so the hash does not depend on
			// enumeration order, which matches CompareTo ignoring insertion order.
			foreach (var pair in this.MirrorIdentifiersToOldestCheckpoints) hash += pair.Key.GetHashCode() ^ pair.Value.GetHashCode();

			return hash;
		}

		//*********************************************************************
		//string serialization. The string is intended to be used for output in logs
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			// The log form uses decimal text, unlike the hexadecimal wire form. For {1 => 16} it
			// gives "<MirrorIdentifiersToOldestCheckpoints={1=>16 } >".
			s.Append("<");

			s.Append("MirrorIdentifiersToOldestCheckpoints=");
			s.Append("{");
			foreach (KeyValuePair<UInt64, UInt64> val in this.MirrorIdentifiersToOldestCheckpoints)
			{
				s.Append(val.Key.ToString() + "=>");
				s.Append(val.Value.ToString() + " ");
			}
			s.Append("}");
			s.Append(" ");

			s.Append(">");

			return s.ToString();
		}

		//*********************************************************************
		// Creates random instance
		//*********************************************************************
		public override void SetRandom(System.Random rand)
		{
			// Up to 999 entries are drawn, and Random.Next excludes its upper bound. Entries are
			// added to whatever the dictionary already holds, and a repeated random key overwrites
			// its earlier value.
			int dictLength = rand.Next(0, 1000);
			UInt64 key, val;
			for (int i = 0; i < dictLength; i++)
			{
				key = NextUInt64(rand);
				val = NextUInt64(rand);
				this.MirrorIdentifiersToOldestCheckpoints[key] = val;
			}
		}
	}
	//*******************************************************************************************


//*******************************************************************************************
	/*
Query iteratively checkpoints class.
This structure is used for querying checkpoints iteratively per each VM mirror.
The MirrorIdentifiersToOldestCheckpoints has a mapping between a mirror identifier and the last checkpoint that was reported as retrieved iteratively.
MaxCpsNumberPerMirror is the maximum number of checkpoints that should be retrieved per each VM mirror.
If the MirrorIdentifiersToOldestCheckpoints is empty, the fist checkpoint iteratively will be retrieved.
If the MirrorIdentifiersToOldestCheckpoints has valid entries, then the checkpoints following those entries will be retrieved iteratively.
This way, the next call to CheckpointAPI::QueryCheckpointsIteratively API should have:
- MirrorIdentifiersToOldestCheckpoints that was returned by QueryCheckpointsIteratively call prior to that nex call;
- MaxCpsNumberPerMirror unchanged in case if the checkpoints will be inserted in fixed intervals, (or reduced, or increased).
Each returned checkpoint list is sorted from current checkpoint to the oldest. If not enough checkpoints exists, fewer than MaxCpsNumberPerMirror checkoints be reported.
   */
	//*******************************************************************************************
	public class QueryCheckpointsIteratively_SR : BaseSerializable
	{
		/// <summary>
		/// The wire format carries this map first, followed by MaxCpsNumberPerMirror.
		/// </summary>
		public Dictionary<UInt64, UInt64> MirrorIdentifiersToOldestCheckpoints { get; protected set; }
		public UInt32 MaxCpsNumberPerMirror { get; protected set; }

		//*********************************************************************
		//Constructors
		//*********************************************************************
		public QueryCheckpointsIteratively_SR()
		{
			this.MirrorIdentifiersToOldestCheckpoints = new Dictionary<UInt64, UInt64>();
			// A zero limit is the default until a constructor argument or Deserialize sets it.
			this.MaxCpsNumberPerMirror = 0;
		}

		public QueryCheckpointsIteratively_SR(Dictionary<UInt64,UInt64> mirrorIdentifiersToOldestCheckpoints, UInt32 maxCpsNumberPerMirror)
		{
			// The dictionary is kept by reference, so the caller and this object share the same
			// entries.
			this.MirrorIdentifiersToOldestCheckpoints = mirrorIdentifiersToOldestCheckpoints;
			this.MaxCpsNumberPerMirror = maxCpsNumberPerMirror;
		}

		//*********************************************************************
		// Serialize/Deserialize
		//*********************************************************************
        public override void Serialize(StreamWriter s)
        {
			s.Write("<");

            s.Write("{");
			foreach (var val in this.MirrorIdentifiersToOldestCheckpoints)
			{
				s.Write(String.Format("<{0:X}>", val.Key));
				s.Write(String.Format("<{0:X}>", val.Value));
			}
			s.Write("}");

			// The limit follows the dictionary's closing brace, so {7 => 9} with a limit of 5
			// serializes as "<{<7><9>}<5>>".
			s.Write(String.Format("<{0:X}>", this.MaxCpsNumberPerMirror));

			s.Write(">");
		}

		//*********************************************************************
		public bool Deserialize(StreamReader s, Char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);

			if (buffer[0] == containerEndChar)
				return false;

			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			// The same single-use rule holds here: parsing into an object whose map already has
			// entries throws.
			if (this.MirrorIdentifiersToOldestCheckpoints.Count > 0)
				throw new FormatException("MirrorIdentifiersToOldestCheckpoints is not empty");
			s.Read(buffer, 0, 1);
			if (buffer[0] != '{')
				throw new FormatException("Dictionary serialization does not start with '}'");

			UInt64 key, value;
			bool ok;
			while (true)
			{
				key = 0;
				// A false result means the '}' that ends the dictionary was reached, which moves
				// parsing on to the limit token.
				ok = DeserializeUlong(s, '}', out key);
				if (!ok)
				{
					break; // data is finished
				}
				else
				{
					value = 0;
					ok = DeserializeUlong(s, '}', out value);
					if (ok)
					{
						this.MirrorIdentifiersToOldestCheckpoints[key] = value;
					}
					else
					{
						throw new Exception("Unexpected dictionary value format");
					}
				}
			}
			UInt32 maxCpsNumberPerMirror = 0;
			// '*' is passed as the end character, and the result flag is not inspected; whatever
			// the out parameter holds is stored as the limit.
			BaseSerializable.DeserializeUint(s, '*', out maxCpsNumberPerMirror);
			this.MaxCpsNumberPerMirror = maxCpsNumberPerMirror;

			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			bool ok = this.Deserialize(s, '*');
			if (!ok)
				throw new FormatException("main class deserialization failed");
		}

		public override int CompareTo(Object o)
		{
			int cmp;
			QueryCheckpointsIteratively_SR obj = (QueryCheckpointsIteratively_SR)o;
			if (this.MirrorIdentifiersToOldestCheckpoints.Count != obj.MirrorIdentifiersToOldestCheckpoints.Count)
			{
				// The entry count is compared before anything else, so a map with fewer entries
				// sorts first whatever its limit is.
				return this.MirrorIdentifiersToOldestCheckpoints.Count - obj.MirrorIdentifiersToOldestCheckpoints.Count;
			}
			var dictA = new SortedDictionary<UInt64, UInt64>(this.MirrorIdentifiersToOldestCheckpoints);
			var dictB = new SortedDictionary<UInt64, UInt64>(obj.MirrorIdentifiersToOldestCheckpoints);
			var enumA = dictA.GetEnumerator();
			var enumB = dictB.GetEnumerator();
			while (enumA.MoveNext() && enumB.MoveNext())
			{
				var valA = enumA.Current;
				var valB = enumB.Current;
				cmp = valA.Key.CompareTo(valB.Key);
				if (cmp != 0)
					return cmp;
				cmp = valA.Value.CompareTo(valB.Value);
				if (cmp != 0)
					return cmp;
			}
			// The limit only breaks ties after every key and value has matched, so two requests
			// with the same map but limits 3 and 10 compare as negative.
			cmp = MaxCpsNumberPerMirror.CompareTo(obj.MaxCpsNumberPerMirror);
			if (cmp != 0)
				return cmp;
			return 0;
		}

		public override bool Equals(Object obj)
		{
			if (null == obj || GetType() != obj.GetType())
				return false;
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			foreach (var pair in this.MirrorIdentifiersToOldestCheckpoints) hash += pair.Key.GetHashCode() ^ pair.Value.GetHashCode();
			// The limit's hash is added to the order-independent pair sum.
			hash += this.MaxCpsNumberPerMirror.GetHashCode();

			return hash;
		}

		//*********************************************************************
		//string serialization. The string is intended to be used for output in logs
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("<");

			s.Append("MirrorIdentifiersToOldestCheckpoints=");
			s.Append("{");
			foreach (KeyValuePair<UInt64, UInt64> val in this.MirrorIdentifiersToOldestCheckpoints)
			{
				s.Append(val.Key.ToString() + "=>");
				s.Append(val.Value.ToString() + " ");
			}
			s.Append("}");
			s.Append(" ");

			s.Append("MaxCpsNumberPerMirror=");
			s.Append(this.MaxCpsNumberPerMirror.ToString());
			s.Append(" ");

			s.Append(">");

			return s.ToString();
		}

		//*********************************************************************
		// Creates random instance
		//*********************************************************************
		public override void SetRandom(System.Random rand)
		{
			int dictLength = rand.Next(0, 1000);
			UInt64 key, val;
			for (int i = 0; i < dictLength; i++)
			{
				key = NextUInt64(rand);
				val = NextUInt64(rand);
				this.MirrorIdentifiersToOldestCheckpoints[key] = val;
			}
			// The limit spans the full 32-bit unsigned range here, so values far above any usual
			// limit can appear.
			this.MaxCpsNumberPerMirror = NextUInt32(rand);
		}
	}
	//*********************************************************************************



//*******************************************************************************************
	/*
Set journal health checkpoints class.
This structure is used for setting journal health checkpoints per each VM mirror.
The MirrorIdentifiersToHealthCheckpoints has a mapping between a mirror identifier and a checkpoint that should be marked as journal health checkpoints.
   */
	public class SetJournalHealthCheckpoints_SR : BaseSerializable
	{
		/// <summary>
		/// The protected setter stops callers from replacing the dictionary itself, but they can
		/// still add or remove its entries.
		/// </summary>
		public Dictionary<UInt64, UInt64> MirrorIdentifiersToHealthCheckpoints { get; protected set; }

		//*********************************************************************
		//Constructors
		//*********************************************************************
		public SetJournalHealthCheckpoints_SR()
		{
			// Deserialize needs an empty map, so this constructor provides one.
			this.MirrorIdentifiersToHealthCheckpoints = new Dictionary<UInt64, UInt64>();
		}

		public SetJournalHealthCheckpoints_SR(Dictionary<UInt64,UInt64> mirrorIdentifiersToHealthCheckpoints)
		{
			// The given dictionary is stored without copying, so it stays shared with the caller.
			this.MirrorIdentifiersToHealthCheckpoints = mirrorIdentifiersToHealthCheckpoints;
		}

		//*********************************************************************
		// Serialize/Deserialize
		//*********************************************************************
        public override void Serialize(StreamWriter s)
        {
			// The layout matches QueryCheckpoints_SR exactly: "<{" then alternating key and value
			// tokens, then "}>".
			s.Write("<");

            s.Write("{");
			foreach (var val in this.MirrorIdentifiersToHealthCheckpoints)
			{
				s.Write(String.Format("<{0:X}>", val.Key));
				s.Write(String.Format("<{0:X}>", val.Value));
			}
			s.Write("}");

			s.Write(">");
		}

		//*********************************************************************
		public bool Deserialize(StreamReader s, Char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);

			if (buffer[0] == containerEndChar)
				return false;

			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			// Entries already present would block parsing, so a fresh instance should be used for
			// each Deserialize call.
			if (this.MirrorIdentifiersToHealthCheckpoints.Count > 0)
				throw new FormatException("MirrorIdentifiersToHealthCheckpoints is not empty");
			s.Read(buffer, 0, 1);
			if (buffer[0] != '{')
				throw new FormatException("Dictionary serialization does not start with '}'");

			UInt64 key, value;
			bool ok;
			while (true)
			{
				key = 0;
				// Keys and values are read in strict alternation, and the '}' end character stops
				// the loop only at a key position.
				ok = DeserializeUlong(s, '}', out key);
				if (!ok)
				{
					break; // data is finished
				}
				else
				{
					value = 0;
					ok = DeserializeUlong(s, '}', out value);
					if (ok)
					{
						// A mirror listed twice keeps the checkpoint from its last occurrence.
						this.MirrorIdentifiersToHealthCheckpoints[key] = value;
					}
					else
					{
						throw new Exception("Unexpected dictionary value format");
					}
				}
			}
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			// The one-argument entry point turns a leading '*' into a FormatException.
			bool ok = this.Deserialize(s, '*');
			if (!ok)
				throw new FormatException("main class deserialization failed");
		}

		public override int CompareTo(Object o)
		{
			int cmp;
			SetJournalHealthCheckpoints_SR obj = (SetJournalHealthCheckpoints_SR)o;
			// The count difference is returned directly, so one entry against four entries gives
			// -3.
			if (this.MirrorIdentifiersToHealthCheckpoints.Count != obj.MirrorIdentifiersToHealthCheckpoints.Count)
			{
				return this.MirrorIdentifiersToHealthCheckpoints.Count - obj.MirrorIdentifiersToHealthCheckpoints.Count;
			}
			var dictA = new SortedDictionary<UInt64, UInt64>(this.MirrorIdentifiersToHealthCheckpoints);
			var dictB = new SortedDictionary<UInt64, UInt64>(obj.MirrorIdentifiersToHealthCheckpoints);
			var enumA = dictA.GetEnumerator();
			var enumB = dictB.GetEnumerator();
			while (enumA.MoveNext() && enumB.MoveNext())
			{
				var valA = enumA.Current;
				var valB = enumB.Current;
				cmp = valA.Key.CompareTo(valB.Key);
				if (cmp != 0)
					return cmp;
				cmp = valA.Value.CompareTo(valB.Value);
				if (cmp != 0)
					return cmp;
			}
			return 0;
		}

		public override bool Equals(Object obj)
		{
			if (null == obj || GetType() != obj.GetType())
				return false;
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			// The sum of key XOR value is the same for any insertion order, which is consistent
			// with Equals.
			foreach (var pair in this.MirrorIdentifiersToHealthCheckpoints) hash += pair.Key.GetHashCode() ^ pair.Value.GetHashCode();

			return hash;
		}

		//*********************************************************************
		//string serialization. The string is intended to be used for output in logs
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("<");

			s.Append("MirrorIdentifiersToHealthCheckpoints=");
			s.Append("{");
			foreach (KeyValuePair<UInt64, UInt64> val in this.MirrorIdentifiersToHealthCheckpoints)
			{
				s.Append(val.Key.ToString() + "=>");
				s.Append(val.Value.ToString() + " ");
			}
			s.Append("}");
			s.Append(" ");

			s.Append(">");

			return s.ToString();
		}

		//*********************************************************************
		// Creates random instance
		//*********************************************************************
		public override void SetRandom(System.Random rand)
		{
			// Between 0 and 999 random pairs are added to the existing entries.
			int dictLength = rand.Next(0, 1000);
			UInt64 key, val;
			for (int i = 0; i < dictLength; i++)
			{
				key = NextUInt64(rand);
				val = NextUInt64(rand);
				this.MirrorIdentifiersToHealthCheckpoints[key] = val;
			}
		}
	}
	//*********************************************************************************



//*******************************************************************************************
	/*
Checkpoint identifier bitmap class.
This structure is used for returning identifiers of the consistent checkpoints created for a VM.
Each bit in the bitmap (BitArray) indicates wheather the checkpoint identifier FirstIdentifier + BitArrayOffset  exists or not.
   */
	public class CheckpointIdentifierBitmap_SR : BaseSerializable
	{
		/// <summary>
		/// The bytes hold the bitmap itself, and FisrtIdentifier is the checkpoint identifier that
		/// offset zero stands for.
		/// </summary>
		public Byte[] BitArray { get; protected set; }
		public UInt64 FisrtIdentifier { get; protected set; }

		//*********************************************************************
		//Constructors
		//*********************************************************************
		public CheckpointIdentifierBitmap_SR()
		{
			// The default bitmap is an empty array, which serializes with a length of zero.
			this.BitArray = new Byte[0];
			this.FisrtIdentifier = 0;
		}

		public CheckpointIdentifierBitmap_SR(Byte[] bitArray, UInt64 fisrtIdentifier)
		{
			// The array is stored by reference, so later changes to the caller's bytes change this
			// bitmap too.
			this.BitArray = bitArray;
			this.FisrtIdentifier = fisrtIdentifier;
		}

		//*********************************************************************
		// Serialize/Deserialize
		//*********************************************************************
        public override void Serialize(StreamWriter s)
        {
			s.Write("<");

            s.Write("[");
			// The byte count goes first, so the reader can allocate before reading the bytes. A
			// 20-byte array starts "[<14>".
			s.Write(String.Format("<{0:X}>", this.BitArray.Length));
			// The byte encoding is left to the base-class helper. DeserializeToByteArray reads it
			// back into an array of exactly the length written above.
			BaseSerializable.SerializeByteArray(s, this.BitArray);
			s.Write("]");

			// The first identifier comes after the closing bracket, giving "<[<len>...]<first>>"
			// in all.
			s.Write(String.Format("<{0:X}>", this.FisrtIdentifier));

			s.Write(">");
		}

		//*********************************************************************
		public bool Deserialize(StreamReader s, Char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);

			if (buffer[0] == containerEndChar)
				return false;

			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			//*********************************************************************
			s.Read(buffer, 0, 1);
			// The bracket is read right after the class '<', so no other field may come before the
			// byte array.
			if (buffer[0] != '[')
			{
				throw new FormatException("List serialization does not start with '['");
			}
			int bitArrayLength;
			bool ok;
			// ']' is passed as the end character, so a bracket with no length token yields false,
			// and that throws here.
			ok = BaseSerializable.DeserializeInt(s, ']', out bitArrayLength);
			if (!ok)
				throw new Exception("Unexpected byte array length format");
			// The signed parse can yield a negative count, and that count would fail when used as
			// an array size, so it is rejected here with a clearer message.
			if (bitArrayLength < 0)
				throw new FormatException("Byte array length is negative");
			// The array size comes from the length token, and the helper fills exactly that many
			// bytes before the closing bracket is checked.
			this.BitArray = new Byte[bitArrayLength];
			BaseSerializable.DeserializeToByteArray(s, this.BitArray);
			s.Read(buffer, 0, 1);
			if (buffer[0] != ']')
			{
				throw new FormatException("List serialization does not end with ']'");
			}
			UInt64 fisrtIdentifier = 0;
			// The identifier's parse result is not checked, and the out value is stored as read.
			BaseSerializable.DeserializeUlong(s, '*', out fisrtIdentifier);
			this.FisrtIdentifier = fisrtIdentifier;

			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			bool ok = this.Deserialize(s, '*');
			if (!ok)
				throw new FormatException("main class deserialization failed");
		}

		public override int CompareTo(Object o)
		{
			int cmp;
			CheckpointIdentifierBitmap_SR obj = (CheckpointIdentifierBitmap_SR)o;
			// Shorter bitmaps sort first, and the result is the length difference: 4 bytes against
			// 2 bytes returns 2.
			if (this.BitArray.Length != obj.BitArray.Length)
			{
				return this.BitArray.Length - obj.BitArray.Length;
			}
			// Bytes are compared as unsigned values in order, so the first differing byte decides
			// the result before the identifier is looked at.
			for (int i = 0; i < BitArray.Length; i++)
			{
				cmp = BitArray[i].CompareTo(obj.BitArray[i]);
				if (cmp != 0)
					return cmp;
			}

			// The identifier only matters when both byte arrays are identical.
			cmp = FisrtIdentifier.CompareTo(obj.FisrtIdentifier);
			if (cmp != 0)
				return cmp;
			return 0;
		}

		public override bool Equals(Object obj)
		{
			if (null == obj || GetType() != obj.GetType())
				return false;
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			// Unlike the dictionary hashes, this hash depends on order, because byte order matters
			// for equality: [1,2] hashes to 33 and [2,1] to 63 before the identifier is added.
			foreach (Byte b in this.BitArray) hash = unchecked(hash * 31 + b);
			hash += this.FisrtIdentifier.GetHashCode();

			return hash;
		}

		//*********************************************************************
		//string serialization. The string is intended to be used for output in logs
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("<");

			s.Append("BitArray=");
			// Byte[].ToString returns the type name "System.Byte[]", so this log field shows no
			// byte values.
			s.Append(this.BitArray.ToString());
			s.Append(" ");

			s.Append("FisrtIdentifier=");
			s.Append(this.FisrtIdentifier.ToString());
			s.Append(" ");

			s.Append(">");

			return s.ToString();
		}

		//*********************************************************************
		// Creates random instance
		//*********************************************************************
		public override void SetRandom(System.Random rand)
		{
			// Arrays are 0 to 999 bytes long and replace any previous array.
			int arrLength = rand.Next(0, 1000);
			BitArray = new Byte[arrLength];
			for (int i = 0; i < arrLength; i++)
			{
				// Random.Next(0, 255) excludes 255, so each byte falls in the range 0 to 254.
				BitArray[i] = (Byte)rand.Next(0, 255);
			}
			this.FisrtIdentifier = NextUInt64(rand);
		}
	}
	//*********************************************************************************



//*******************************************************************************************
	/*
Consistent checkpoint set class.
This structure is used for returning identifiers of the consistent checkpoints created for a VM per each journal.
Each bit set in the BitArray indicates wheather the identifier FisrtIdentifier + BitArrayOffset  exists or not.
   */
	public class CheckpointStatus_SR : BaseSerializable
	{
		/// <summary>
		/// The bitmap is a nested object that is written inline inside this class's own angle
		/// brackets.
		/// </summary>
		public CheckpointIdentifierBitmap_SR CheckpointIdentifiers { get; protected set; }
		public UInt64 LastAppliedCheckpointIdentifier { get; protected set; }

		//*********************************************************************
		//Constructors
		//*********************************************************************
		public CheckpointStatus_SR()
		{
			// The default status holds an empty bitmap, so Serialize and CompareTo always have a
			// non-null nested object after this constructor.
			this.CheckpointIdentifiers = new CheckpointIdentifierBitmap_SR();
			this.LastAppliedCheckpointIdentifier = 0;
		}

		public CheckpointStatus_SR(CheckpointIdentifierBitmap_SR checkpointIdentifiers, UInt64 lastAppliedCheckpointIdentifier)
		{
			this.CheckpointIdentifiers = checkpointIdentifiers;
			this.LastAppliedCheckpointIdentifier = lastAppliedCheckpointIdentifier;
		}

		//*********************************************************************
		// Serialize/Deserialize
		//*********************************************************************
        public override void Serialize(StreamWriter s)
        {
			s.Write("<");

			// The nested bitmap writes its own '<...>' group, so a status looks like
			// "<<[<len>...]<first>><last>>".
			this.CheckpointIdentifiers.Serialize(s);

			s.Write(String.Format("<{0:X}>", this.LastAppliedCheckpointIdentifier));

			s.Write(">");
		}

		//*********************************************************************
		public bool Deserialize(StreamReader s, Char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);

			if (buffer[0] == containerEndChar)
				return false;

			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			//*********************************************************************
			var tmpCheckpointIdentifiers = new CheckpointIdentifierBitmap_SR();
			// A new bitmap is parsed and assigned only after its Deserialize call returns. That
			// call passes '*' as the end character, and its bool result is not used.
			tmpCheckpointIdentifiers.Deserialize(s, '*');
			this.CheckpointIdentifiers = tmpCheckpointIdentifiers;

			UInt64 lastAppliedCheckpointIdentifier = 0;
			// The last applied identifier follows the bitmap's closing '>' directly.
			BaseSerializable.DeserializeUlong(s, '*', out lastAppliedCheckpointIdentifier);
			this.LastAppliedCheckpointIdentifier = lastAppliedCheckpointIdentifier;

			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			bool ok = this.Deserialize(s, '*');
			if (!ok)
				throw new FormatException("main class deserialization failed");
		}

		public override int CompareTo(Object o)
		{
			int cmp;
			CheckpointStatus_SR obj = (CheckpointStatus_SR)o;
			// The bitmap ordering (length, then bytes, then first identifier) is applied before
			// the last applied identifier is compared.
			cmp = this.CheckpointIdentifiers.CompareTo(obj.CheckpointIdentifiers);
			if (cmp != 0)
				return cmp;

			cmp = this.LastAppliedCheckpointIdentifier.CompareTo(obj.LastAppliedCheckpointIdentifier);
			if (cmp != 0)
				return cmp;
			return 0;
		}

		public override bool Equals(Object obj)
		{
			if (null == obj || GetType() != obj.GetType())
				return false;
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			// The hash is the bitmap's hash plus the identifier's hash, so it depends on both
			// fields.
			hash += this.CheckpointIdentifiers.GetHashCode();
			hash += this.LastAppliedCheckpointIdentifier.GetHashCode();

			return hash;
		}

		//*********************************************************************
		//string serialization. The string is intended to be used for output in logs
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("<");

			s.Append("CheckpointIdentifiers=");
			s.Append(this.CheckpointIdentifiers.ToString());
			s.Append(" ");

			s.Append("LastAppliedCheckpointIdentifier=");
			s.Append(this.LastAppliedCheckpointIdentifier.ToString());
			s.Append(" ");

			s.Append(">");

			return s.ToString();
		}

		//*********************************************************************
		// Creates random instance
		//*********************************************************************
		public override void SetRandom(System.Random rand)
		{
			// The existing bitmap is randomized in place, and its SetRandom replaces its byte
			// array and first identifier.
			this.CheckpointIdentifiers.SetRandom(rand);
			this.LastAppliedCheckpointIdentifier = NextUInt64(rand);
		}
	}
	//*********************************************************************************



//*******************************************************************************************
	/*
Query checkpoints response class.
This structure is used for returning set of checkpoint identifiers per each VM mirror.
Each entry contain an indication wheather or not the checkpoint exists.
   */
	public class QueryCheckpointsRsp_SR : BaseSerializable
	{
		/// <summary>
		/// The return code is serialized first, ahead of the per-mirror map.
		/// </summary>
		public ReturnCode_SR ReturnCode { get; protected set; }
		public Dictionary<UInt64, CheckpointStatus_SR> MirrorsToCheckpointsStatusMap { get; protected set; }

		//*********************************************************************
		//Constructors
		//*********************************************************************
		public QueryCheckpointsRsp_SR()
		{
			// A default response reports RC__SUCCESS with an empty map.
			this.ReturnCode = ReturnCode_SR.RC__SUCCESS;
			this.MirrorsToCheckpointsStatusMap = new Dictionary<UInt64, CheckpointStatus_SR>();
		}

		public QueryCheckpointsRsp_SR(ReturnCode_SR returnCode, Dictionary<UInt64,CheckpointStatus_SR> mirrorsToCheckpointsStatusMap)
		{
			this.ReturnCode = returnCode;
			this.MirrorsToCheckpointsStatusMap = mirrorsToCheckpointsStatusMap;
		}

		//*********************************************************************
		// Serialize/Deserialize
		//*********************************************************************
        public override void Serialize(StreamWriter s)
        {
			s.Write("<");

			// The enum is cast to its Int32 value and written in hexadecimal, so it must
			// round-trip through DeserializeEnum below.
			s.Write(String.Format("<{0:X}>", (Int32)this.ReturnCode));
            s.Write("{");
			foreach (var val in this.MirrorsToCheckpointsStatusMap)
			{
				s.Write(String.Format("<{0:X}>", val.Key));
				// Each value writes its own nested groups right after its key token, with no
				// separator between entries.
				val.Value.Serialize(s);
			}
			s.Write("}");

			s.Write(">");
		}

		//*********************************************************************
		public bool Deserialize(StreamReader s, Char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);

			if (buffer[0] == containerEndChar)
				return false;

			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			ReturnCode_SR tmpEnum = ReturnCode_SR.RC__SUCCESS;
			// The return code is parsed with '*' as the end character, and its result flag is not
			// checked before the dictionary brace is read.
			BaseSerializable.DeserializeEnum<ReturnCode_SR>(s, '*', out tmpEnum);
			this.ReturnCode = tmpEnum;

			// As in the other maps, parsing requires an empty map and throws otherwise.
			if (this.MirrorsToCheckpointsStatusMap.Count > 0)
				throw new FormatException("MirrorsToCheckpointsStatusMap is not empty");
			s.Read(buffer, 0, 1);
			if (buffer[0] != '{')
				throw new FormatException("Dictionary serialization does not start with '}'");

			UInt64 key;
			bool ok;
			while (true)
			{
				key = 0;
				ok = DeserializeUlong(s, '}', out key);
				if (!ok)
				{
					break; // data is finished
				}
				else
				{
					var value = new CheckpointStatus_SR();
					// The value is a full nested object. Passing '}' makes a closing brace right
					// after a key return false, and that throws below.
					ok = value.Deserialize(s, '}');
					if (ok)
					{
						this.MirrorsToCheckpointsStatusMap[key] = value;
					}
					else
					{
						// This is reached when a key token is followed by '}' instead of a status
						// group.
						throw new Exception("Unexpected dictionary value format");
					}
				}
			}
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			bool ok = this.Deserialize(s, '*');
			if (!ok)
				throw new FormatException("main class deserialization failed");
		}

		public override int CompareTo(Object o)
		{
			int cmp;
			QueryCheckpointsRsp_SR obj = (QueryCheckpointsRsp_SR)o;
			// The return code is compared by its underlying value before the map is compared, so
			// the return code outranks every other difference.
			cmp = this.ReturnCode.CompareTo(obj.ReturnCode);
			if (cmp != 0)
				return cmp;
			if (this.MirrorsToCheckpointsStatusMap.Count != obj.MirrorsToCheckpointsStatusMap.Count)
			{
				return this.MirrorsToCheckpointsStatusMap.Count - obj.MirrorsToCheckpointsStatusMap.Count;
			}
			var dictA = new SortedDictionary<UInt64, CheckpointStatus_SR>(this.MirrorsToCheckpointsStatusMap);
			var dictB = new SortedDictionary<UInt64, CheckpointStatus_SR>(obj.MirrorsToCheckpointsStatusMap);
			var enumA = dictA.GetEnumerator();
			var enumB = dictB.GetEnumerator();
			while (enumA.MoveNext() && enumB.MoveNext())
			{
				var valA = enumA.Current;
				var valB = enumB.Current;
				cmp = valA.Key.CompareTo(valB.Key);
				if (cmp != 0)
					return cmp;
				// Statuses under the same key are compared with CheckpointStatus_SR.CompareTo,
				// which compares the bitmap and then the last applied identifier.
				cmp = valA.Value.CompareTo(valB.Value);
				if (cmp != 0)
					return cmp;
			}
			return 0;
		}

		public override bool Equals(Object obj)
		{
			if (null == obj || GetType() != obj.GetType())
				return false;
			return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			hash += this.ReturnCode.GetHashCode();
			// The key hash is combined with the nested status hash, which includes the bitmap's
			// order-dependent hash.
			foreach (var pair in this.MirrorsToCheckpointsStatusMap) hash += pair.Key.GetHashCode() ^ pair.Value.GetHashCode();

			return hash;
		}

		//*********************************************************************
		//string serialization. The string is intended to be used for output in logs
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("<");

			s.Append("ReturnCode=");
			s.Append(this.ReturnCode.ToString());
			s.Append(" ");

			s.Append("MirrorsToCheckpointsStatusMap=");
			s.Append("{");
			foreach (KeyValuePair<UInt64, CheckpointStatus_SR> val in this.MirrorsToCheckpointsStatusMap)
			{
				s.Append(val.Key.ToString() + "=>");
				s.Append(val.Value.ToString() + " ");
			}
			s.Append("}");
			s.Append(" ");

			s.Append(">");

			return s.ToString();
		}

		//*********************************************************************
		// Creates random instance
		//*********************************************************************
		public override void SetRandom(System.Random rand)
		{
			// The cast accepts any integer from 0 to 99, so the code may not match any named
			// ReturnCode_SR member.
			this.ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
			int dictLength = rand.Next(0, 1000);
			UInt64 key;
			CheckpointStatus_SR val;
			for (int i = 0; i < dictLength; i++)
			{
				key = NextUInt64(rand);
				// Each entry gets a freshly constructed status before randomizing, so no two keys
				// share a nested bitmap.
				val = new CheckpointStatus_SR();
				val.SetRandom(rand);
				this.MirrorsToCheckpointsStatusMap[key] = val;
			}
		}
	}
}
