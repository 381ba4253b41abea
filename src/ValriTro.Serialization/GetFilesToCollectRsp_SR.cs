/*
 * Carries a list of log file entries and converts it to and from bracketed text. The list is
 * written as '[' followed by each VraLogFileEntry_SR's own serialization and then ']', all inside
 * an outer '<' ... '>'. Deserialize reads entries by calling each new entry's Deserialize with ']'
 * as its end character, so the entry reader consumes the closing bracket and signals the end of
 * the list. Comparison and hashing walk the list in order, so two responses holding the same
 * entries in a different order are not equal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	public class GetFilesToCollectRsp_SR : BaseSerializable
	{

		public List<VraLogFileEntry_SR> LogFileEntries { get; protected set; }

		public GetFilesToCollectRsp_SR()
		{
			LogFileEntries = new List<VraLogFileEntry_SR>();
		}
		
		/// <summary>
		/// Stores the caller's list reference as is, so later changes to that list show up in this
		/// response.
		/// </summary>
		public GetFilesToCollectRsp_SR(List<VraLogFileEntry_SR> logFileEntries)
		{
			LogFileEntries = logFileEntries;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			#region LogFileEntries
			s.Write("[");
			// Example: two entries serialize as "<[" then entry one, entry two, then "]>"; an
			// empty list gives "<[]>".
			for (int idx = 0; idx < LogFileEntries.Count; ++idx)
			{
				LogFileEntries[idx].Serialize(s);
			}
			s.Write("]");
			#endregion // LogFileEntries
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


			#region LogFileEntries
			{
				{
					// Entries are appended, so reading into an instance that already holds entries
					// throws instead of mixing old and new items; deserialize into a freshly
					// constructed instance.
					if (LogFileEntries.Count > 0)
						throw new FormatException("LogFileEntries is not empty");

					// expected container start - consume it
					s.Read(ca, 0, 1);
					if (ca[0] != '[')
					{
						throw new FormatException("List serialization does not start with '['");
					}
					do
					{
						var tempInst = new VraLogFileEntry_SR();
						res = tempInst.Deserialize(s, ']');
						if (res)
						{
							LogFileEntries.Add(tempInst);
						}
						else
						{
							break;
						}
					}
					while (true);

					// expected container end - consume it
					s.Read(ca, 0, 1);
					if (ca[0] != '>')
					{
						throw new FormatException("class serialization does not end with '>'");
					}

				}
			}
			#endregion // LogFileEntries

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
			var other = (GetFilesToCollectRsp_SR)o;
			#region LogFileEntries
			if (LogFileEntries.Count != other.LogFileEntries.Count)
			{
				// Shorter lists sort first; for equal lengths the first differing entry decides.
				return LogFileEntries.Count - other.LogFileEntries.Count;
			}

			for (int i = 0; i < LogFileEntries.Count; ++i)
			{
				res = LogFileEntries[i].CompareTo(other.LogFileEntries[i]);
				if (res != 0) return res;
			}
			#endregion // LogFileEntries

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
			// This hashes the list contents in order, matching CompareTo.
			foreach (var entry in LogFileEntries)
			{
				hc = unchecked(hc * 31 + entry.GetHashCode());
			}
			return hc;
		}
		public override String ToString()
		{
			StringBuilder mySb = new StringBuilder();
			mySb.Append("<");
			mySb.Append("LogFileEntries=");
			mySb.Append("[");
			for (int i = 0; i < LogFileEntries.Count; ++i)
			{
				mySb.Append(LogFileEntries[i] + " ");
			}
			mySb.Append("]");
			mySb.Append(" ");
			mySb.Append(">");
			return mySb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			#region LogFileEntries
			{
				// Appends 0 to 999 random entries to whatever the list already holds.
				int maximumType = rand.Next(0, 1000);
				for (int i = 0; i < maximumType; ++i)
				{
					var TempLogFileEntries = new VraLogFileEntry_SR();
					TempLogFileEntries.SetRandom(rand);
					this.LogFileEntries.Add(TempLogFileEntries);
				}
			}
			#endregion // LogFileEntries
		}

	}
}
