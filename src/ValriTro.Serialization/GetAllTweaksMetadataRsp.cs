using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace ValriTro.Serialization
{
	//IDL message
	public class TweakMetadata_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public string TweakName { get; protected set; }
		//IDL member
		public string TweakType { get; protected set; }
		public TweakMetadata_SR()
		{
			// set default values for all members
			TweakName = "";
			TweakType = "";
		}
		public TweakMetadata_SR(string tweakName, string tweakType)
		{
			// set values for all members
			TweakName = tweakName;
			TweakType = tweakType;
		}
		/// <summary>
		/// TweakName is written before TweakType, and Deserialize reads them in that order.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize TweakName
			if (TweakName.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=TweakName val=" + TweakName);
			s.Write("<\"" + TweakName + "\">");
			// Serialize TweakType
			if (TweakType.Contains("\""))
				throw new Exception("serializer cannot serialize strings with double quotes (\") member name=TweakType val=" + TweakType);
			s.Write("<\"" + TweakType + "\">");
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

			// Deserialize TweakName
			string var_TweakName = "";
			DeserializeString(s, '*', out var_TweakName);
			TweakName = var_TweakName;

			// Deserialize TweakType
			string var_TweakType = "";
			DeserializeString(s, '*', out var_TweakType);
			TweakType = var_TweakType;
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
		/// Ordering goes by name first and by type only when the names are equal.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int retVal;

			TweakMetadata_SR p = (TweakMetadata_SR)o;
			// compare TweakName
			retVal = this.TweakName.CompareTo(p.TweakName);
			if (retVal != 0)
				return retVal;
			// compare TweakType
			retVal = this.TweakType.CompareTo(p.TweakType);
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

			// If parameter cannot be cast to TweakMetadata_SR return false.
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

			// Add TweakType hash
			retVal += this.TweakType.GetHashCode();
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("TweakName=");
			retVal.Append(this.TweakName);
			retVal.Append(" ");
			retVal.Append("TweakType=");
			retVal.Append(this.TweakType);
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		public override void SetRandom(Random rand)
		{
			this.TweakName = RandomString(rand);
			this.TweakType = RandomString(rand);
		}
	}

	//IDL message
	public class GetAllTweaksMetadataRsp_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public List<TweakMetadata_SR> AllTweaksMetadata { get; protected set; }
		public GetAllTweaksMetadataRsp_SR()
		{
			// set default values for all members
			AllTweaksMetadata = new List<TweakMetadata_SR>();
		}
		public GetAllTweaksMetadataRsp_SR(List<TweakMetadata_SR> allTweaksMetadata)
		{
			// set values for all members
			AllTweaksMetadata = allTweaksMetadata;
		}
		/// <summary>
		/// The list has no length prefix; readers rely on ']' to find its end.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize AllTweaksMetadata
			s.Write("[");
			for (int i = 0; i < AllTweaksMetadata.Count; i++)
			{
				AllTweaksMetadata[i].Serialize(s);
			}
			s.Write("]");
			// Write end of this class serialization
			s.Write(">");
		}
		/// <summary>
		/// The list must be empty on entry, otherwise this throws to avoid appending to data
		/// already present.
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

			// Deserialize AllTweaksMetadata
			if (AllTweaksMetadata.Count > 0)
				throw new System.FormatException("AllTweaksMetadata is not empty");
			s.Read(one, 0, 1);
			if (one[0] != '[')
			{
				throw new System.FormatException("List serialization does not start with '['");
			}

			// The loop ends when an element read sees ']'; a stream that ends before that leaves
			// the buffer unchanged, and the loop's outcome then depends on the previous character.
			while (true)
			{
				TweakMetadata_SR var_AllTweaksMetadata = new TweakMetadata_SR();
				bool terminated = var_AllTweaksMetadata.Deserialize(s, ']');
				if (terminated)
				{
					AllTweaksMetadata.Add(var_AllTweaksMetadata);
				}
				else
				{
					break;
				}
			}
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
		/// Lists of different length are ordered by their count difference, for example 3 against 5
		/// gives -2.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int retVal;

			GetAllTweaksMetadataRsp_SR p = (GetAllTweaksMetadataRsp_SR)o;
			// compare List AllTweaksMetadata
			if (this.AllTweaksMetadata.Count != p.AllTweaksMetadata.Count)
			{
				return this.AllTweaksMetadata.Count - p.AllTweaksMetadata.Count;
			}
			for (int i = 0; i < this.AllTweaksMetadata.Count; i++)
			{
				retVal = this.AllTweaksMetadata[i].CompareTo(p.AllTweaksMetadata[i]);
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

			// If parameter cannot be cast to GetAllTweaksMetadataRsp_SR return false.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// Return true if the fields match:
			return this.CompareTo(obj) == 0;
		}
		/// <summary>
		/// Hashes the list entries, so equal contents in distinct lists produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			Int32 retVal = 0;
			// Add AllTweaksMetadata hash
			for (int i = 0; i < this.AllTweaksMetadata.Count; i++)
			{
				retVal = unchecked(retVal * 31 + this.AllTweaksMetadata[i].GetHashCode());
			}
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("AllTweaksMetadata=");
			retVal.Append("[");
			for (int i = 0; i < this.AllTweaksMetadata.Count; i++)
			{
				retVal.Append(AllTweaksMetadata[i] + " ");
			}
			retVal.Append("]");
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		/// <summary>
		/// Adds 0 to 999 random entries on top of any already present.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			int listSize = rand.Next(0, 1000); ;
			for (int i = 0; i < listSize; i++)
			{
				TweakMetadata_SR newObj = new TweakMetadata_SR();
				newObj.SetRandom(rand);
				this.AllTweaksMetadata.Add(newObj);
			}
		}
	}
};
