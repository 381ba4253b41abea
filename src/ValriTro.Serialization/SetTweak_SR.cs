/*
 * Holds a tweak name, value and comment, and converts them to and from a text form in which each
 * string sits in <"..."> and all three are wrapped in one more pair of angle brackets. Deserialize
 * must read the fields in the order Serialize writes them. The public single-argument Deserialize
 * treats an empty read as a failure. CompareTo decides both ordering and Equals, and GetHashCode
 * sums hashes of the same three strings.
 */
using System;
using System.Text;
using System.IO;
namespace ValriTro.Serialization
{
	//IDL message
	public class SetTweak_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public string TweakName { get; protected set; }
		//IDL member
		public string TweakValue { get; protected set; }
		//IDL member
		public string TweakComment { get; protected set; }
		public SetTweak_SR()
		{
			// set default values for all members
			TweakName = "";
			TweakValue = "";
			TweakComment = "";
		}
		public SetTweak_SR(string tweakName, string tweakValue, string tweakComment)
		{
			// set values for all members
			TweakName = tweakName;
			TweakValue = tweakValue;
			TweakComment = tweakComment;
		}
		/// <summary>
		/// Name "n", value "1" and an empty comment produce
		/// &lt;&lt;"n"&gt;&lt;"1"&gt;&lt;""&gt;&gt;. A double quote in any field throws, since it
		/// would close the quoted value early, and fields already written stay on the stream.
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
		/// A first character equal to containerEndChar yields false, any other character except
		/// &lt; throws, and after the three strings the next character must be &gt;.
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
		/// <summary>
		/// The end character passed is '*', so a stream that starts with * raises the
		/// FormatException below instead of returning quietly.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new System.FormatException("main class deserialization failed");
			}
		}
		/// <summary>
		/// Name decides first, then value, then comment, so two objects with the same name and
		/// value but comments "a" and "b" are ordered by the comment alone.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int retVal;

			SetTweak_SR p = (SetTweak_SR)o;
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

			// If parameter cannot be cast to SetTweak_SR return false.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// Return true if the fields match:
			return this.CompareTo(obj) == 0;
		}
		/// <summary>
		/// A plain sum of the three string hashes, so objects whose values are swapped between
		/// fields hash alike, though CompareTo still separates them.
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
};
