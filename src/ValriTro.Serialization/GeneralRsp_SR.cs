/*
 * Carries a single ReturnCode_SR value and converts it to and from the same bracketed hex text
 * used by the other response types here. Serialize casts the enum to Int32 and writes it as one
 * hex field inside an outer '<' ... '>'. Deserialize reads it back through DeserializeEnum with
 * '*' as the field end character. Ordering, equality and hashing all rest on that one enum value,
 * and SetRandom fills it for randomized tests.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class GeneralRsp_SR : BaseSerializable
	{

		public ReturnCode_SR ReturnCode { get; protected set; }

		public GeneralRsp_SR()
		{
			// The parameterless constructor starts from RC__SUCCESS, so a default-built response
			// reports success.
			ReturnCode = ReturnCode_SR.RC__SUCCESS;
		}
		
		public GeneralRsp_SR(ReturnCode_SR returnCode)
		{
			ReturnCode = returnCode;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region ReturnCode
			// The enum's underlying number is written in hex, so a member whose value is 26
			// appears as "<1A>".
			s.Write(String.Format("<{0:X}>", (Int32)ReturnCode));
			#endregion // ReturnCode
			s.Write(">");
		}

		/// returns false when nothing else in stream
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] ca = new char[2];

			// check for container end
			s.Read(ca, 0, 1);
			// When the first character is the caller's end marker, no field is read and the
			// instance keeps its earlier ReturnCode.
			if (ca[0] == containerEndChar)
			{
				// nothing more to read from stream
				return false;
			}
			if (ca[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			#region ReturnCode
			{
				{
					ReturnCode_SR temp = ReturnCode_SR.RC__SUCCESS;
					DeserializeEnum<ReturnCode_SR>(s, '*', out temp);
					ReturnCode = temp;
				}
			}
			#endregion // ReturnCode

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
			var other = (GeneralRsp_SR)o;
			#region ReturnCode
			// Enum CompareTo orders by the underlying numeric value.
			res = ReturnCode.CompareTo(other.ReturnCode);
			if (res != 0) return res;
			#endregion // ReturnCode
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
			hc += ReturnCode.GetHashCode();
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("ReturnCode=");
			mySb.Append(ReturnCode.ToString());
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region ReturnCode
			ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
			#endregion // ReturnCode
		}

	}
}
