using System;
using System.Text;
using System.IO;
namespace ValriTro.Serialization
{
	//IDL message
	public class DeleteTweak_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public string TweakName { get; protected set; }
		public DeleteTweak_SR()
		{
			// set default values for all members
			TweakName = "";
		}
		public DeleteTweak_SR(string tweakName)
		{
			// set values for all members
			TweakName = tweakName;
		}
		/// <summary>
		/// An empty name is written as &lt;""&gt;; a name containing a quote throws.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize TweakName
			if (TweakName.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=TweakName val=" + TweakName);
			s.Write("<\"" + TweakName + "\">");
			// Write end of this class serialization
			s.Write(">");
		}
		/// <summary>
		/// A leading container end mark yields false and consumes that one character.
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

			DeleteTweak_SR p = (DeleteTweak_SR)o;
			// compare TweakName
			retVal = this.TweakName.CompareTo(p.TweakName);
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

			// If parameter cannot be cast to DeleteTweak_SR return false.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// Return true if the fields match:
			return this.CompareTo(obj) == 0;
		}
		public override int GetHashCode()
		{
			Int32 retVal = 0;
			// Add TweakName hash
			retVal += this.TweakName.GetHashCode();
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("TweakName=");
			retVal.Append(this.TweakName);
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		public override void SetRandom(Random rand)
		{
			this.TweakName = RandomString(rand);
		}
	}
};
