/*
 * Carries a collection request made of a start span in minutes, a flag for cores and an end span
 * in minutes, and converts it to and from bracketed hex text. Serialize writes the fields in the
 * fixed order start, flag, end, each as "<hex>", inside an outer '<' ... '>'. Deserialize must
 * read them back in that same order, so reordering one side without the other breaks round-trips.
 * CompareTo compares fields in the same order and backs Equals, and SetRandom fills all three for
 * randomized tests.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class GetFilesToCollectGranularly_SR : BaseSerializable
	{

		public UInt64 CollectionStartTimeSpanMinutes { get; protected set; }
		public Boolean IsCollectCores { get; protected set; }
		public UInt64 CollectionEndTimeSpanMinutes { get; protected set; }

		public GetFilesToCollectGranularly_SR()
		{
			CollectionStartTimeSpanMinutes = default(UInt64);
			IsCollectCores = default(Boolean);
			CollectionEndTimeSpanMinutes = default(UInt64);
		}
		
		public GetFilesToCollectGranularly_SR(UInt64 collectionStartTimeSpanMinutes, Boolean isCollectCores, UInt64 collectionEndTimeSpanMinutes)
		{
			CollectionStartTimeSpanMinutes = collectionStartTimeSpanMinutes;
			IsCollectCores = isCollectCores;
			CollectionEndTimeSpanMinutes = collectionEndTimeSpanMinutes;
		}

		/// <summary>
		/// Worked example: start 90, cores true and end 300 produce
		/// "&lt;&lt;5A&gt;&lt;1&gt;&lt;12C&gt;&gt;", since 90 is 0x5A and 300 is 0x12C.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region CollectionStartTimeSpanMinutes
			s.Write(String.Format("<{0:X}>", CollectionStartTimeSpanMinutes));
			#endregion // CollectionStartTimeSpanMinutes
			#region IsCollectCores
			s.Write(String.Format("<{0:X}>", (IsCollectCores ? 1 : 0)));
			#endregion // IsCollectCores
			#region CollectionEndTimeSpanMinutes
			s.Write(String.Format("<{0:X}>", CollectionEndTimeSpanMinutes));
			#endregion // CollectionEndTimeSpanMinutes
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

			#region CollectionStartTimeSpanMinutes
			{
				{
					UInt64 temp = 0;
					DeserializeUlong(s, '*', out temp);
					CollectionStartTimeSpanMinutes = temp;
				}
			}
			#endregion // CollectionStartTimeSpanMinutes
			#region IsCollectCores
			{
				{
					Boolean temp = false;
					DeserializeBool(s, '*', out temp);
					IsCollectCores = temp;
				}
			}
			#endregion // IsCollectCores
			#region CollectionEndTimeSpanMinutes
			{
				{
					UInt64 temp = 0;
					DeserializeUlong(s, '*', out temp);
					CollectionEndTimeSpanMinutes = temp;
				}
			}
			#endregion // CollectionEndTimeSpanMinutes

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

		/// <summary>
		/// Ordering is lexicographic: the start span decides first, then the flag with false before
		/// true, then the end span.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int res;
			var other = (GetFilesToCollectGranularly_SR)o;
			#region CollectionStartTimeSpanMinutes
			res = CollectionStartTimeSpanMinutes.CompareTo(other.CollectionStartTimeSpanMinutes);
			if (res != 0) return res;
			#endregion // CollectionStartTimeSpanMinutes
			#region IsCollectCores
			res = IsCollectCores.CompareTo(other.IsCollectCores);
			if (res != 0) return res;
			#endregion // IsCollectCores
			#region CollectionEndTimeSpanMinutes
			res = CollectionEndTimeSpanMinutes.CompareTo(other.CollectionEndTimeSpanMinutes);
			if (res != 0) return res;
			#endregion // CollectionEndTimeSpanMinutes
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
			// The hash is the sum of the three field hashes, so equal instances hash alike;
			// because it is a sum, swapping the start and end values gives the same hash.
			int hc = 0;
			hc += CollectionStartTimeSpanMinutes.GetHashCode();
			hc += IsCollectCores.GetHashCode();
			hc += CollectionEndTimeSpanMinutes.GetHashCode();
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("CollectionStartTimeSpanMinutes=");
			mySb.Append(CollectionStartTimeSpanMinutes.ToString());
			mySb.Append(" ");
			mySb.Append("IsCollectCores=");
			mySb.Append(IsCollectCores.ToString());
			mySb.Append(" ");
			mySb.Append("CollectionEndTimeSpanMinutes=");
			mySb.Append(CollectionEndTimeSpanMinutes.ToString());
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region CollectionStartTimeSpanMinutes
			// Start and end are drawn independently, so a random instance can have an end span
			// smaller than its start span.
			CollectionStartTimeSpanMinutes = NextUInt64(rand);
			#endregion // CollectionStartTimeSpanMinutes
			#region IsCollectCores
			IsCollectCores = rand.Next(0, 2) != 0;
			#endregion // IsCollectCores
			#region CollectionEndTimeSpanMinutes
			CollectionEndTimeSpanMinutes = NextUInt64(rand);
			#endregion // CollectionEndTimeSpanMinutes
		}

	}
}
