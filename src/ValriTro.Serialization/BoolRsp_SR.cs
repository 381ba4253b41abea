/*
 * Carries a single boolean result and converts it to and from a bracketed hex text form built on
 * BaseSerializable helpers. Serialize wraps one field in an outer '<' ... '>', so true becomes
 * "<<1>>" and false "<<0>>". The two-argument Deserialize reads that shape back and returns false
 * when the first character is the caller's end marker; the one-argument overload passes '*' and
 * turns that false into an exception. CompareTo backs Equals, and SetRandom fills the field for
 * randomized tests.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class BoolRsp_SR : BaseSerializable
	{

		public Boolean Res { get; protected set; }

		public BoolRsp_SR()
		{
			Res = default(Boolean);
		}
		
		public BoolRsp_SR(Boolean res)
		{
			Res = res;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region Res
			// The flag is written as the integer 1 or 0 in hex, so the field text is always "<1>"
			// or "<0>".
			s.Write(String.Format("<{0:X}>", (Res ? 1 : 0)));
			#endregion // Res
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

			#region Res
			{
				{
					Boolean temp = false;
					DeserializeBool(s, '*', out temp);
					Res = temp;
				}
			}
			#endregion // Res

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
			var other = (BoolRsp_SR)o;
			#region Res
			res = Res.CompareTo(other.Res);
			if (res != 0) return res;
			#endregion // Res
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
			hc += Res.GetHashCode();
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("Res=");
			mySb.Append(Res.ToString());
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region Res
			// rand.Next(0, 2) returns 0 or 1, so each value comes up about half the time.
			Res = rand.Next(0, 2) != 0;
			#endregion // Res
		}

	}
}
