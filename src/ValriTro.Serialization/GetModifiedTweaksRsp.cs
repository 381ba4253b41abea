/*
 * Defines a tweak entry of name, value and comment, and a response that pairs a return code with a
 * list of such entries. Each type can write itself to a text stream and read itself back. The
 * response writes its return code, then the entries between [ and ], calling each entry's
 * Serialize. On reading, it creates entries one at a time and has each read itself with ] as the
 * end character, so the entry that meets ] ends the loop. Comparison, equality and hashing follow
 * the same field order as the text form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace ValriTro.Serialization
{
	//IDL message
	public class ModifiedTweakEntry_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public string TweakName { get; protected set; }
		//IDL member
		public string TweakValue { get; protected set; }
		//IDL member
		public string TweakComment { get; protected set; }
		public ModifiedTweakEntry_SR()
		{
			// set default values for all members
			TweakName = "";
			TweakValue = "";
			TweakComment = "";
		}
		public ModifiedTweakEntry_SR(string tweakName, string tweakValue, string tweakComment)
		{
			// set values for all members
			TweakName = tweakName;
			TweakValue = tweakValue;
			TweakComment = tweakComment;
		}
		/// <summary>
		/// Each string is written as &lt;"value"&gt;, so name "a", value "" and comment "x" give
		/// &lt;&lt;"a"&gt;&lt;""&gt;&lt;"x"&gt;&gt;. A double quote inside any value throws before
		/// that field is written, since the quote closes the value, and any fields already written
		/// stay on the stream.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize TweakName
			if (TweakName.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=TweakName val=" + TweakName);
			s.Write("<\"" + TweakName + "\">");
			// Serialize TweakValue
			if (TweakValue.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=TweakValue val=" + TweakValue);
			s.Write("<\"" + TweakValue + "\">");
			// Serialize TweakComment
			if (TweakComment.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=TweakComment val=" + TweakComment);
			s.Write("<\"" + TweakComment + "\">");
			// Write end of this class serialization
			s.Write(">");
		}
		/// <summary>
		/// When called from the list loop, a first character of ] means there are no more entries,
		/// and false is returned with the ] consumed. Any other first character except &lt; is a
		/// format error.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] one = new char[2];
			s.Read(one, 0, 1);
			if (one[0] == containerEndChar)
			{
				return false;
			}
			if (one[0] != '<')
			{
				throw new System.FormatException("class serialization does not start with '<'");
			}

			// Deserialize TweakName
			string var_TweakName = "";
			// The three strings are read in the order Serialize writes them, and these calls must
			// stay in step with those writes.
			DeserializeString(s, '*', out var_TweakName);
			TweakName = var_TweakName;

			// Deserialize TweakValue
			string var_TweakValue = "";
			DeserializeString(s, '*', out var_TweakValue);
			TweakValue = var_TweakValue;

			// Deserialize TweakComment
			string var_TweakComment = "";
			DeserializeString(s, '*', out var_TweakComment);
			TweakComment = var_TweakComment;
			s.Read(one, 0, 1);
			if (one[0] != '>')
			{
				throw new System.FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new System.FormatException("main class deserialization failed");
			}
		}
		public override int CompareTo(Object o)
		{
			int retVal;

			ModifiedTweakEntry_SR p = (ModifiedTweakEntry_SR)o;
			// compare TweakName
			retVal = this.TweakName.CompareTo(p.TweakName);
			if (retVal != 0)
				return retVal;
			// compare TweakValue
			retVal = this.TweakValue.CompareTo(p.TweakValue);
			if (retVal != 0)
				return retVal;
			// compare TweakComment
			retVal = this.TweakComment.CompareTo(p.TweakComment);
			if (retVal != 0)
				return retVal;
			return 0;
		}
		public override bool Equals(Object obj)
		{
			// If parameter is null return false.
			if (Object.ReferenceEquals(obj, null))
			{
				return false;
			}

			// If parameter cannot be cast to ModifiedTweakEntry_SR return false.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// Return true if the fields match:
			return this.CompareTo(obj) == 0;
		}
		/// <summary>
		/// Adds the three string hashes, so swapping value and comment gives the same hash, while
		/// Equals still tells such objects apart.
		/// </summary>
		public override int GetHashCode()
		{
			Int32 retVal = 0;
			// Add TweakName hash
			retVal += this.TweakName.GetHashCode();

			// Add TweakValue hash
			retVal += this.TweakValue.GetHashCode();

			// Add TweakComment hash
			retVal += this.TweakComment.GetHashCode();
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("TweakName=");
			retVal.Append(this.TweakName);
			retVal.Append(" ");
			retVal.Append("TweakValue=");
			retVal.Append(this.TweakValue);
			retVal.Append(" ");
			retVal.Append("TweakComment=");
			retVal.Append(this.TweakComment);
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		public override void SetRandom(Random rand)
		{
			this.TweakName = RandomString(rand);
			this.TweakValue = RandomString(rand);
			this.TweakComment = RandomString(rand);
		}
	}

	//IDL message
	public class GetModifiedTweaksRsp_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public ReturnCode_SR ReturnCode { get; protected set; }
		//IDL member
		public List<ModifiedTweakEntry_SR> ModifiedTweakEntries { get; protected set; }
		/// <summary>
		/// The return code starts at RC__SUCCESS and the list starts empty, which is the state
		/// Deserialize needs because it refuses a non-empty list.
		/// </summary>
		public GetModifiedTweaksRsp_SR()
		{
			// set default values for all members
			ReturnCode = ReturnCode_SR.RC__SUCCESS;
			ModifiedTweakEntries = new List<ModifiedTweakEntry_SR>();
		}
		/// <summary>
		/// The caller's list is stored by reference, not copied, so later changes the caller makes
		/// to it show up here and in Serialize.
		/// </summary>
		public GetModifiedTweaksRsp_SR(ReturnCode_SR returnCode, List<ModifiedTweakEntry_SR> modifiedTweakEntries)
		{
			// set values for all members
			ReturnCode = returnCode;
			ModifiedTweakEntries = modifiedTweakEntries;
		}
		/// <summary>
		/// A code of 2 with two entries writes &lt;&lt;2&gt;[&lt;...&gt;&lt;...&gt;]&gt;, and an
		/// empty list writes &lt;&lt;2&gt;[]&gt;. The code is written in hex, so 10 becomes A.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize ReturnCode
			s.Write(string.Format("<{0:X}>", (int)ReturnCode));
			// Serialize ModifiedTweakEntries
			s.Write("[");
			for (int i = 0; i < ModifiedTweakEntries.Count; i++)
			{
				ModifiedTweakEntries[i].Serialize(s);
			}
			s.Write("]");
			// Write end of this class serialization
			s.Write(">");
		}
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] one = new char[2];
			s.Read(one, 0, 1);
			if (one[0] == containerEndChar)
			{
				return false;
			}
			if (one[0] != '<')
			{
				throw new System.FormatException("class serialization does not start with '<'");
			}

			// Deserialize ReturnCode
			ReturnCode_SR var_ReturnCode = ReturnCode_SR.RC__SUCCESS;
			DeserializeEnum<ReturnCode_SR>(s, '*', out var_ReturnCode);
			ReturnCode = var_ReturnCode;

			// Deserialize ModifiedTweakEntries
			if (ModifiedTweakEntries.Count > 0)
				throw new System.FormatException("ModifiedTweakEntries is not empty");
			// The list must open with [ right after the return code. Because entries are appended,
			// a list that already holds items is refused just above rather than merged.
			s.Read(one, 0, 1);
			if (one[0] != '[')
			{
				throw new System.FormatException("List serialization does not start with '['");
			}

			// Each pass reads one entry, so for [<a><b>] two entries are added and the third pass
			// finds ] and stops. A fresh entry is made on every pass, so the one that hit ] is
			// discarded.
			while (true)
			{
				ModifiedTweakEntry_SR var_ModifiedTweakEntries = new ModifiedTweakEntry_SR();
				bool terminated = var_ModifiedTweakEntries.Deserialize(s, ']');
				if (terminated)
				{
					ModifiedTweakEntries.Add(var_ModifiedTweakEntries);
				}
				else
				{
					break;
				}
			}
			// The ] was already consumed by the entry that returned false, so the next character
			// must be the class's closing >.
			s.Read(one, 0, 1);
			if (one[0] != '>')
			{
				throw new System.FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new System.FormatException("main class deserialization failed");
			}
		}
		/// <summary>
		/// Return codes are compared first. For equal codes, 3 entries against 5 returns -2, so the
		/// shorter list sorts first, and only lists of equal length are compared entry by entry.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int retVal;

			GetModifiedTweaksRsp_SR p = (GetModifiedTweaksRsp_SR)o;
			// compare ReturnCode
			retVal = this.ReturnCode.CompareTo(p.ReturnCode);
			if (retVal != 0)
				return retVal;
			// compare List ModifiedTweakEntries
			if (this.ModifiedTweakEntries.Count != p.ModifiedTweakEntries.Count)
			{
				return this.ModifiedTweakEntries.Count - p.ModifiedTweakEntries.Count;
			}
			for (int i = 0; i < this.ModifiedTweakEntries.Count; i++)
			{
				retVal = this.ModifiedTweakEntries[i].CompareTo(p.ModifiedTweakEntries[i]);
				if (retVal != 0)
					return retVal;
			}
			return 0;
		}
		public override bool Equals(Object obj)
		{
			// If parameter is null return false.
			if (Object.ReferenceEquals(obj, null))
			{
				return false;
			}

			// If parameter cannot be cast to GetModifiedTweaksRsp_SR return false.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// Return true if the fields match:
			return this.CompareTo(obj) == 0;
		}
		/// <summary>
		/// This combines the hashes of the list's entries, so equal responses with separate
		/// lists hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// With code hash h and two entries hashing to a and b, the result is (h*31+a)*31+b,
			// wrapped on overflow. Swapping a and b changes it, matching the order-sensitive
			// CompareTo.
			Int32 retVal = 0;
			// Add ReturnCode hash
			retVal += this.ReturnCode.GetHashCode();

			// Add ModifiedTweakEntries hash
			for (int i = 0; i < this.ModifiedTweakEntries.Count; i++)
			{
				retVal = unchecked(retVal * 31 + this.ModifiedTweakEntries[i].GetHashCode());
			}
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("ReturnCode=");
			retVal.Append(this.ReturnCode);
			retVal.Append(" ");
			retVal.Append("ModifiedTweakEntries=");
			retVal.Append("[");
			for (int i = 0; i < this.ModifiedTweakEntries.Count; i++)
			{
				retVal.Append(ModifiedTweakEntries[i] + " ");
			}
			retVal.Append("]");
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		/// <summary>
		/// New entries are appended to whatever the list already holds. The list size is 0 to 999,
		/// and the code is any int from 0 to 99 cast directly.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			this.ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
			int listSize = rand.Next(0, 1000); ;
			for (int i = 0; i < listSize; i++)
			{
				ModifiedTweakEntry_SR newObj = new ModifiedTweakEntry_SR();
				newObj.SetRandom(rand);
				this.ModifiedTweakEntries.Add(newObj);
			}
		}
	}
};
