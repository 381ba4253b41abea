/*
 * Carries a time span in minutes and a flag for cores, and converts them to and from bracketed hex
 * text with the span first and the flag second. Serialize and Deserialize must keep that order;
 * each field appears as "<hex>" inside an outer '<' ... '>'. The two-argument Deserialize returns
 * false when it meets the caller's end character instead of '<'. CompareTo compares the span then
 * the flag and drives Equals, and SetRandom fills both for randomized tests.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class GetFilesToCollect_SR : BaseSerializable
	{

		public UInt64 TimeSpanMinutes { get; protected set; }
		public Boolean IsCollectCores { get; protected set; }

		public GetFilesToCollect_SR()
		{
			TimeSpanMinutes = default(UInt64);
			IsCollectCores = default(Boolean);
		}
		
		public GetFilesToCollect_SR(UInt64 timeSpanMinutes, Boolean isCollectCores)
		{
			TimeSpanMinutes = timeSpanMinutes;
			IsCollectCores = isCollectCores;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region TimeSpanMinutes
			// A UInt64 in hex takes up to 16 digits; a span of 1440 minutes is written as "<5A0>".
			s.Write(String.Format("<{0:X}>", TimeSpanMinutes));
			#endregion // TimeSpanMinutes
			#region IsCollectCores
			s.Write(String.Format("<{0:X}>", (IsCollectCores ? 1 : 0)));
			#endregion // IsCollectCores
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
			// Any first character other than the end marker or '<' means the stream is not
			// positioned at an instance of this type.
			if (ca[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}

			#region TimeSpanMinutes
			{
				{
					UInt64 temp = 0;
					DeserializeUlong(s, '*', out temp);
					TimeSpanMinutes = temp;
				}
			}
			#endregion // TimeSpanMinutes
			#region IsCollectCores
			{
				{
					Boolean temp = false;
					DeserializeBool(s, '*', out temp);
					IsCollectCores = temp;
				}
			}
			#endregion // IsCollectCores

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
			var other = (GetFilesToCollect_SR)o;
			#region TimeSpanMinutes
			// A smaller span sorts first; only equal spans fall through to the flag, where false
			// sorts before true.
			res = TimeSpanMinutes.CompareTo(other.TimeSpanMinutes);
			if (res != 0) return res;
			#endregion // TimeSpanMinutes
			#region IsCollectCores
			res = IsCollectCores.CompareTo(other.IsCollectCores);
			if (res != 0) return res;
			#endregion // IsCollectCores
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
			// The hash is the sum of both field hashes, which keeps it consistent with the
			// CompareTo-based equality.
			hc += TimeSpanMinutes.GetHashCode();
			hc += IsCollectCores.GetHashCode();
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("TimeSpanMinutes=");
			mySb.Append(TimeSpanMinutes.ToString());
			mySb.Append(" ");
			mySb.Append("IsCollectCores=");
			mySb.Append(IsCollectCores.ToString());
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region TimeSpanMinutes
			TimeSpanMinutes = NextUInt64(rand);
			#endregion // TimeSpanMinutes
			#region IsCollectCores
			IsCollectCores = rand.Next(0, 2) != 0;
			#endregion // IsCollectCores
		}

	}
}
