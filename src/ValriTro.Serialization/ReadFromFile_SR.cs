/*
 * Carries a request to read Length bytes at Offset from the file named by InternalFilePath, and
 * converts it to and from bracketed text. Serialize writes the path as a quoted field and the two
 * integers as hex fields, in path, offset, length order, inside an outer '<' ... '>'. Deserialize
 * reads them back in the same order. CompareTo follows that order and backs Equals, and SetRandom
 * fills all three for randomized tests.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class ReadFromFile_SR : BaseSerializable
	{

		public String InternalFilePath { get; protected set; }
		public Int32 Offset { get; protected set; }
		public Int32 Length { get; protected set; }

		public ReadFromFile_SR()
		{
			// The default path is the empty string rather than null, so Serialize, CompareTo and
			// GetHashCode can call string members on it directly.
			InternalFilePath = "";
			Offset = default(Int32);
			Length = default(Int32);
		}
		
		public ReadFromFile_SR(String internalFilePath, Int32 offset, Int32 length)
		{
			InternalFilePath = internalFilePath;
			Offset = offset;
			Length = length;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region InternalFilePath
			// The string field is delimited by double quotes with no escaping, so a quote inside
			// the path could not be told apart from the closing delimiter and is refused.
			if (InternalFilePath.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=InternalFilePath val=" + InternalFilePath);
			// Example: path logs/a.txt, offset 16 and length 255 are written as
			// <<"logs/a.txt"><10><FF>>.
			s.Write("<\"" + InternalFilePath + "\">");
			#endregion // InternalFilePath
			#region Offset
			// Int32 hex formatting writes negatives in two's complement, so an offset of -1
			// becomes "<FFFFFFFF>".
			s.Write(String.Format("<{0:X}>", Offset));
			#endregion // Offset
			#region Length
			s.Write(String.Format("<{0:X}>", Length));
			#endregion // Length
			s.Write(">");
		}

		/// returns false when nothing else in stream
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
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

			#region InternalFilePath
			{
				{
					string temp = "";
					DeserializeString(s, '*', out temp);
					InternalFilePath = temp;
				}
			}
			#endregion // InternalFilePath
			#region Offset
			{
				{
					Int32 temp = 0;
					DeserializeInt(s, '*', out temp);
					Offset = temp;
				}
			}
			#endregion // Offset
			#region Length
			{
				{
					Int32 temp = 0;
					DeserializeInt(s, '*', out temp);
					Length = temp;
				}
			}
			#endregion // Length

			// expected container end - consume it
			s.Read(ca, 0, 1);
			if (ca[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}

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
			var other = (ReadFromFile_SR)o;
			#region InternalFilePath
			// String.CompareTo uses the current culture's rules, so path ordering can differ
			// between cultures.
			res = InternalFilePath.CompareTo(other.InternalFilePath);
			if (res != 0) return res;
			#endregion // InternalFilePath
			#region Offset
			res = Offset.CompareTo(other.Offset);
			if (res != 0) return res;
			#endregion // Offset
			#region Length
			res = Length.CompareTo(other.Length);
			if (res != 0) return res;
			#endregion // Length
			return 0;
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
			hc += InternalFilePath.GetHashCode();
			hc += Offset.GetHashCode();
			hc += Length.GetHashCode();
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("InternalFilePath=");
			mySb.Append(InternalFilePath.ToString());
			mySb.Append(" ");
			mySb.Append("Offset=");
			mySb.Append(Offset.ToString());
			mySb.Append(" ");
			mySb.Append("Length=");
			mySb.Append(Length.ToString());
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region InternalFilePath
			InternalFilePath = RandomString(rand);
			#endregion // InternalFilePath
			#region Offset
			// Offset and Length are each drawn from 0 to Int32.MaxValue - 1, so random values are
			// never negative.
			Offset = rand.Next(0, Int32.MaxValue);
			#endregion // Offset
			#region Length
			Length = rand.Next(0, Int32.MaxValue);
			#endregion // Length
		}

	}
}
