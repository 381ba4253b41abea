/*
 * Describes one log file by its path and its size in bytes, and converts it to and from bracketed
 * text with the path as a quoted field and the size as a hex field inside an outer '<' ... '>'.
 * GetFilesToCollectRsp_SR reads lists of these by calling the two-argument Deserialize with ']' as
 * the end character, so a false return marks the end of such a list. CompareTo orders by path,
 * then size, and backs Equals, and SetRandom fills both fields for randomized tests.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class VraLogFileEntry_SR : BaseSerializable
	{

		public String InternalFilePath { get; protected set; }
		public Int32 FileSizeInBytes { get; protected set; }

		public VraLogFileEntry_SR()
		{
			// The empty-string default lets Serialize, CompareTo and GetHashCode call string
			// members on the path directly.
			InternalFilePath = "";
			FileSizeInBytes = default(Int32);
		}
		
		public VraLogFileEntry_SR(String internalFilePath, Int32 fileSizeInBytes)
		{
			InternalFilePath = internalFilePath;
			FileSizeInBytes = fileSizeInBytes;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region InternalFilePath
			// Quotes delimit the path without escaping, so a path that contains one is refused.
			if (InternalFilePath.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=InternalFilePath val=" + InternalFilePath);
			s.Write("<\"" + InternalFilePath + "\">");
			#endregion // InternalFilePath
			#region FileSizeInBytes
			// Example: path a.log with a size of 4096 is written as <<"a.log"><1000>>, since 4096
			// is 0x1000.
			s.Write(String.Format("<{0:X}>", FileSizeInBytes));
			#endregion // FileSizeInBytes
			s.Write(">");
		}

		/// returns false when nothing else in stream
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] ca = new char[2];

			// check for container end
			s.Read(ca, 0, 1);
			// Returning false here instead of throwing is what lets the list reader stop cleanly
			// when it reaches its ']'.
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
			#region FileSizeInBytes
			{
				{
					Int32 temp = 0;
					DeserializeInt(s, '*', out temp);
					FileSizeInBytes = temp;
				}
			}
			#endregion // FileSizeInBytes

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
			var other = (VraLogFileEntry_SR)o;
			#region InternalFilePath
			// Paths compare by the current culture's string rules; only equal paths fall through
			// to size, smaller first.
			res = InternalFilePath.CompareTo(other.InternalFilePath);
			if (res != 0) return res;
			#endregion // InternalFilePath
			#region FileSizeInBytes
			res = FileSizeInBytes.CompareTo(other.FileSizeInBytes);
			if (res != 0) return res;
			#endregion // FileSizeInBytes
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
			hc += FileSizeInBytes.GetHashCode();
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("InternalFilePath=");
			mySb.Append(InternalFilePath.ToString());
			mySb.Append(" ");
			mySb.Append("FileSizeInBytes=");
			mySb.Append(FileSizeInBytes.ToString());
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region InternalFilePath
			InternalFilePath = RandomString(rand);
			#endregion // InternalFilePath
			#region FileSizeInBytes
			// Sizes are drawn from 0 to Int32.MaxValue - 1, so random entries never carry a
			// negative size.
			FileSizeInBytes = rand.Next(0, Int32.MaxValue);
			#endregion // FileSizeInBytes
		}

	}
}
