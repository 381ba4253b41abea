/*
 * Turns repository-parameter records and an open-repository request into a bracketed text form on
 * a StreamWriter, and reads that form back from a StreamReader one field at a time in a fixed
 * order. Each value sits in its own angle-bracket group. Strings are written as <"text">.
 * Integers, booleans and enum values are written as uppercase hex. An optional string is written
 * as a <0> or <1> presence flag, and the string group follows only when the flag is 1.
 * DssOpenRepositoryV2Req_SR places a whole DssRepositoryParamsV2_SR group inside its own brackets,
 * so the writer and reader of each class must list members in the same order. Each class also has
 * random filling, a field-by-field comparison that Equals relies on, a summed hash, and a ToString
 * that masks any password.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
	/// <summary>
	/// Holds one device's connection details: required Device, UserName and Password, plus optional
	/// Domain and BasePath, where null means absent. The required strings must be non-null for
	/// Serialize, CompareTo, GetHashCode and ToString, because each of these calls a method on them
	/// directly.
	/// </summary>
	public class DssRepositoryParamsV2_SR : BaseSerializable
	{
		public string Device { get; protected set; }
		public string UserName { get; protected set; }
		public string Password { get; protected set; }
		public string Domain { get; protected set; }
		public string BasePath { get; protected set; }
		
		/// <summary>
		/// Starts with empty required strings and both optional members absent.
		/// DssOpenRepositoryV2Req_SR uses this same state before it reads a nested group into the
		/// object.
		/// </summary>
		public DssRepositoryParamsV2_SR() 
			: this("", "", "", null, null)
		{
		}
		public DssRepositoryParamsV2_SR(string device, string userName, string password, string domain, string basePath) 
			: base()
		{
			Device = device;
			UserName = userName;
			Password = password;
			Domain = domain;
			BasePath = basePath;
		}
		
		#region Serialization
		/// <summary>
		/// Writes one group with the members in declaration order. For Device "srv", UserName "u",
		/// Password "p", Domain null and BasePath "x", the output is
		/// &lt;&lt;"srv"&gt;&lt;"u"&gt;&lt;"p"&gt;&lt;0&gt;&lt;1&gt;&lt;"x"&gt;&gt;. Characters
		/// inside the quotes are not escaped, so a value containing a double quote throws an
		/// exception, and any groups written before it stay in the writer.
		/// </summary>
		override public void Serialize(StreamWriter s)
		{
			s.Write("<");

			// member<string> name=Device val=Device
			if (Device.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Device val=" + Device);
			s.Write("<\"" + Device + "\">");
						
			// member<string> name=UserName val=UserName
			if (UserName.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=UserName val=" + UserName);
			s.Write("<\"" + UserName + "\">");
						
			// member<string> name=Password val=Password
			if (Password.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Password val=****");
			s.Write("<\"" + Password + "\">");
						
			// member<optional<string>> name=Domain val=Domain		
			int hasValueDomain = (Domain == null) ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasValueDomain));
			if (hasValueDomain != 0)
			{
				if (Domain.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Domain val=" + Domain);
				s.Write("<\"" + Domain + "\">");
			}
						
			// member<optional<string>> name=BasePath val=BasePath		
			int hasValueBasePath = (BasePath == null) ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasValueBasePath));
			if (hasValueBasePath != 0)
			{
				if (BasePath.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=BasePath val=" + BasePath);
				s.Write("<\"" + BasePath + "\">");
			}
						
			s.Write(">");
		}
		
		/// <summary>
		/// Reads one group back in exactly the order Serialize wrote it. It returns false, without
		/// reading further, when the first character equals containerEndChar. It throws
		/// FormatException when the group does not open with '&lt;' or close with '&gt;'. At end of
		/// stream Read stores nothing, so the fresh buffer's '\0' stays in place and an empty
		/// stream fails the opening check.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] chBuf = new char[2];
			s.Read(chBuf, 0, 1);
			if (chBuf[0] == containerEndChar)
			{
				return false;
			}
			if (chBuf[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			
			// member<string> name=Device val=Device
			string device = "";
			DeserializeString(s, '*', out device);
			Device = device;
			
			// member<string> name=UserName val=UserName
			string userName = "";
			DeserializeString(s, '*', out userName);
			UserName = userName;
			
			// member<string> name=Password val=Password
			string password = "";
			DeserializeString(s, '*', out password);
			Password = password;
			
			// member<optional<string>> name=Domain val=Domain	
			Int32 hasValueDomain;
			DeserializeInt(s, '*', out hasValueDomain);	
			// A nonzero flag means a string group follows. A zero flag leaves Domain as it already
			// was, so reading into a freshly constructed instance keeps it null.
			if (hasValueDomain != 0)
			{
				Domain = ""; // create object (empty)
				string domain = "";
				DeserializeString(s, '*', out domain);
				Domain = domain;
			}
			
			// member<optional<string>> name=BasePath val=BasePath	
			Int32 hasValueBasePath;
			DeserializeInt(s, '*', out hasValueBasePath);	
			if (hasValueBasePath != 0)
			{
				BasePath = ""; // create object (empty)
				string basePath = "";
				DeserializeString(s, '*', out basePath);
				BasePath = basePath;
			}
			
			// Consuming the closing '>' here leaves the reader on whatever follows this group,
			// such as the outer '>' of DssOpenRepositoryV2Req_SR.
			s.Read(chBuf, 0, 1);
			if (chBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		/// <summary>
		/// Top-level entry point. It passes '*' as the end marker, so a stream whose first
		/// character is '*' produces a FormatException instead of an empty object.
		/// </summary>
		override public void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
		}
		#endregion
		
		#region Random
		/// <summary>
		/// Fills every member from rand. Each optional member is present when rand.Next() is odd,
		/// which happens about half the time, and is null otherwise, so repeated calls produce both
		/// flag values in Serialize.
		/// </summary>
		override public void SetRandom(System.Random rand)
		{
			Device = RandomString(rand);
			UserName = RandomString(rand);
			Password = RandomString(rand);
			bool validDomain = rand.Next() % 2 != 0;
			if (validDomain) { Domain = ""; Domain = RandomString(rand); } else { Domain = null; }
			bool validBasePath = rand.Next() % 2 != 0;
			if (validBasePath) { BasePath = ""; BasePath = RandomString(rand); } else { BasePath = null; }
		}
		#endregion
		
		#region Comparison
		/// <summary>
		/// Orders by Device, UserName, Password, Domain and then BasePath, returning the first
		/// nonzero result. For an optional member, absence sorts first because
		/// false.CompareTo(true) is negative, so a null Domain comes before any present Domain,
		/// even "". string.CompareTo uses the current culture rather than ordinal order. Casting o
		/// throws InvalidCastException for any other type.
		/// </summary>
		public override int CompareTo(object o)
		{
			int ret;
			DssRepositoryParamsV2_SR compTo = (DssRepositoryParamsV2_SR)o;
			ret = Device.CompareTo(compTo.Device);
			if (ret != 0)  return ret;
			ret = UserName.CompareTo(compTo.UserName);
			if (ret != 0)  return ret;
			ret = Password.CompareTo(compTo.Password);
			if (ret != 0)  return ret;
			bool HasDomain = (Domain != null);
			bool HasDomainCompTo = (compTo.Domain != null);
			ret = HasDomain.CompareTo(HasDomainCompTo);
			if (ret != 0)  return ret;
			if (HasDomain)
			{
				ret = Domain.CompareTo(compTo.Domain);
				if (ret != 0)  return ret;
			}
			bool HasBasePath = (BasePath != null);
			bool HasBasePathCompTo = (compTo.BasePath != null);
			ret = HasBasePath.CompareTo(HasBasePathCompTo);
			if (ret != 0)  return ret;
			// Both sides lack BasePath at this point, so the objects already count as equal and no
			// string comparison is needed.
			if (!HasBasePath) { return 0; }
			ret = BasePath.CompareTo(compTo.BasePath);
			if (ret != 0)  return ret;
			return 0;
		}
		#endregion

		#region Equals
		/// <summary>
		/// Objects of different runtime types, including subclasses, are never equal. Otherwise
		/// equality means CompareTo returns 0, so it follows the same culture-aware string rules.
		/// </summary>
		override public bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			return (CompareTo(obj) == 0);
		}
		#endregion
		
		#region HashCode
		/// <summary>
		/// Adds the member hashes, with absent optionals adding 0. The int sum wraps on overflow in
		/// the default unchecked context. Because addition ignores order, swapping the UserName and
		/// Password values gives the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			ret += Device.GetHashCode();
			ret += UserName.GetHashCode();
			ret += Password.GetHashCode();
			ret += (Domain == null) ? 0 : Domain.GetHashCode();
			ret += (BasePath == null) ? 0 : BasePath.GetHashCode();
			return ret;
		}
		#endregion
			
		#region ToString
		/// <summary>
		/// Builds a one-line summary such as &lt;Device=srv UserName=u Password=**** Domain=NA
		/// BasePath=x &gt;, with a space before the closing '&gt;'. The password is always shown as
		/// ****, and absent optionals print as NA.
		/// </summary>
		override public string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("Device="); sb.Append(Device.ToString()); sb.Append(" ");
			sb.Append("UserName="); sb.Append(UserName.ToString()); sb.Append(" ");
			sb.Append("Password="); sb.Append("****"); sb.Append(" ");
			sb.Append("Domain="); if (Domain == null) { sb.Append("NA"); } else { sb.Append(Domain.ToString()); } sb.Append(" ");
			sb.Append("BasePath="); if (BasePath == null) { sb.Append("NA"); } else { sb.Append(BasePath.ToString()); } sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		#endregion
	}
	/// <summary>
	/// Request that pairs a repository id and type with a nested DssRepositoryParamsV2_SR. The
	/// nested object must be non-null, because Serialize, CompareTo, GetHashCode and ToString all
	/// call into it directly.
	/// </summary>
	public class DssOpenRepositoryV2Req_SR : BaseSerializable
	{
		public ulong RepositoryId { get; protected set; }
		public DssRepositoryType_SR RepositoryType { get; protected set; }
		public DssRepositoryParamsV2_SR RepositoryParams { get; protected set; }
		
		/// <summary>
		/// Defaults to id 0, DSS_REPTYPE_FIRST_INVALID and a fresh params object, which gives
		/// SetRandom an existing nested instance to fill.
		/// </summary>
		public DssOpenRepositoryV2Req_SR() 
			: this(0, DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID, new DssRepositoryParamsV2_SR())
		{
		}
		public DssOpenRepositoryV2Req_SR(ulong repositoryId, DssRepositoryType_SR repositoryType, DssRepositoryParamsV2_SR repositoryParams) 
			: base()
		{
			RepositoryId = repositoryId;
			RepositoryType = repositoryType;
			RepositoryParams = repositoryParams;
		}
		
		#region Serialization
		/// <summary>
		/// Writes the id and the type's integer value as hex groups, then the whole nested params
		/// group inside the outer brackets. For id 255 the output begins &lt;&lt;FF&gt;. A negative
		/// enum value would print as eight hex digits of its two's-complement form.
		/// </summary>
		override public void Serialize(StreamWriter s)
		{
			s.Write("<");

			// member<long> name=RepositoryId val=RepositoryId
			s.Write(string.Format("<{0:X}>", RepositoryId));

			// member<Enum_Cpp_Type> name=RepositoryType val=RepositoryType
			s.Write(string.Format("<{0:X}>", (int)RepositoryType));
						
			// member<DssRepositoryParamsV2_SR> name=RepositoryParams val=RepositoryParams
			RepositoryParams.Serialize(s);
						
			s.Write(">");
		}
		
		/// <summary>
		/// Reads the id, the type and the nested params in the order Serialize writes them. The
		/// nested Deserialize consumes its own '&lt;' and '&gt;', so the next character read here
		/// should be the outer closing '&gt;'.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] chBuf = new char[2];
			s.Read(chBuf, 0, 1);
			if (chBuf[0] == containerEndChar)
			{
				return false;
			}
			if (chBuf[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			
			// member<long> name=RepositoryId val=RepositoryId
			UInt64 repositoryId= 0;
			DeserializeUlong(s, '*', out repositoryId);
			RepositoryId = repositoryId;
			
			// member<Enum_Cpp_Type> name=RepositoryType val=RepositoryType
			DssRepositoryType_SR repositoryType = DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID;
			DeserializeEnum<DssRepositoryType_SR>(s, '*', out repositoryType);
			RepositoryType = repositoryType;

			// member<DssRepositoryParamsV2_SR> name=RepositoryParams val=RepositoryParams
			DssRepositoryParamsV2_SR repositoryParams = new DssRepositoryParamsV2_SR();
			repositoryParams.Deserialize(s, '*');
			RepositoryParams = repositoryParams;
			s.Read(chBuf, 0, 1);
			if (chBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		/// <summary>
		/// Reads a complete top-level request, with the same '*' end-marker rule as the params
		/// classes.
		/// </summary>
		override public void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
		}
		#endregion
		
		#region Random
		/// <summary>
		/// Draws the id with NextUInt64 and casts an integer from 0 to 99 to the type. That integer
		/// need not match a named enum member, because a C# enum cast accepts any value of the
		/// underlying type. The existing nested params are then filled in place rather than
		/// replaced.
		/// </summary>
		override public void SetRandom(Random rand)
		{
			RepositoryId = NextUInt64(rand);
			RepositoryType = (DssRepositoryType_SR)rand.Next(0, 100);
			RepositoryParams.SetRandom(rand);
		}
		#endregion
		
		#region Comparison
		/// <summary>
		/// Compares the id, then the type by its underlying value, then hands over to the nested
		/// params' own field order. Two requests that differ only in the password therefore compare
		/// by that password.
		/// </summary>
		public override int CompareTo(object o)
		{
			int ret;
			DssOpenRepositoryV2Req_SR compTo = (DssOpenRepositoryV2Req_SR)o;
			ret = RepositoryId.CompareTo(compTo.RepositoryId);
			if (ret != 0)  return ret;
			ret = RepositoryType.CompareTo(compTo.RepositoryType);
			if (ret != 0)  return ret;
			ret = RepositoryParams.CompareTo(compTo.RepositoryParams);
			if (ret != 0)  return ret;
			return 0;
		}
		#endregion

		#region Equals
		override public bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			return (CompareTo(obj) == 0);
		}
		#endregion
		
		#region HashCode
		/// <summary>
		/// Sums three hashes, so the nested object's summed member hash is added unchanged.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			ret += RepositoryId.GetHashCode();
			ret += RepositoryType.GetHashCode();
			ret += RepositoryParams.GetHashCode();
			return ret;
		}
		#endregion
			
		#region ToString
		/// <summary>
		/// Embeds the params' own summary, giving output like &lt;RepositoryId=255
		/// RepositoryType=... RepositoryParams=&lt;Device=... &gt; &gt;. The id appears in decimal
		/// here, although Serialize writes it in hex.
		/// </summary>
		override public string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("RepositoryId="); sb.Append(RepositoryId.ToString()); sb.Append(" ");
			sb.Append("RepositoryType="); sb.Append(RepositoryType.ToString()); sb.Append(" ");
			sb.Append("RepositoryParams="); sb.Append(RepositoryParams.ToString()); sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		#endregion
	}
	/// <summary>
	/// Local-path variant that carries only an optional BasePath. With no required strings, every
	/// method works on the default instance, where BasePath is null.
	/// </summary>
	public class DssLocalRepositoryParamsV3_SR : BaseSerializable
	{
		public string BasePath { get; protected set; }
		
		public DssLocalRepositoryParamsV3_SR() 
			: this(null)
		{
		}
		public DssLocalRepositoryParamsV3_SR(string basePath) 
			: base()
		{
			BasePath = basePath;
		}
		
		#region Serialization
		/// <summary>
		/// An absent BasePath writes the smallest possible group, &lt;&lt;0&gt;&gt;. A BasePath of
		/// "d" writes &lt;&lt;1&gt;&lt;"d"&gt;&gt;.
		/// </summary>
		override public void Serialize(StreamWriter s)
		{
			s.Write("<");
						
			// member<optional<string>> name=BasePath val=BasePath		
			int hasValueBasePath = (BasePath == null) ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasValueBasePath));
			if (hasValueBasePath != 0)
			{
				if (BasePath.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=BasePath val=" + BasePath);
				s.Write("<\"" + BasePath + "\">");
			}
						
			s.Write(">");
		}
		
		/// <summary>
		/// Reads the presence flag and, only when the flag is nonzero, the path string, then
		/// requires the closing '&gt;'. A zero flag leaves BasePath untouched.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] chBuf = new char[2];
			s.Read(chBuf, 0, 1);
			if (chBuf[0] == containerEndChar)
			{
				return false;
			}
			if (chBuf[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			
			// member<optional<string>> name=BasePath val=BasePath	
			Int32 hasValueBasePath;
			DeserializeInt(s, '*', out hasValueBasePath);	
			if (hasValueBasePath != 0)
			{
				BasePath = ""; // create object (empty)
				string basePath = "";
				DeserializeString(s, '*', out basePath);
				BasePath = basePath;
			}
			
			s.Read(chBuf, 0, 1);
			if (chBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		override public void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
		}
		#endregion
		
		#region Random
		/// <summary>
		/// A single odd-or-even draw decides presence, so about half of random instances serialize
		/// as &lt;&lt;0&gt;&gt;.
		/// </summary>
		override public void SetRandom(System.Random rand)
		{
			bool validBasePath = rand.Next() % 2 != 0;
			if (validBasePath) { BasePath = ""; BasePath = RandomString(rand); } else { BasePath = null; }
		}
		#endregion
		
		#region Comparison
		/// <summary>
		/// An absent BasePath sorts before any present one, and two absent paths compare equal
		/// without any string comparison.
		/// </summary>
		public override int CompareTo(object o)
		{
			int ret;
			DssLocalRepositoryParamsV3_SR compTo = (DssLocalRepositoryParamsV3_SR)o;
			bool HasBasePath = (BasePath != null);
			bool HasBasePathCompTo = (compTo.BasePath != null);
			ret = HasBasePath.CompareTo(HasBasePathCompTo);
			if (ret != 0)  return ret;
			if (!HasBasePath) { return 0; }
			ret = BasePath.CompareTo(compTo.BasePath);
			if (ret != 0)  return ret;
			return 0;
		}
		#endregion

		#region Equals
		override public bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			return (CompareTo(obj) == 0);
		}
		#endregion
		
		#region HashCode
		/// <summary>
		/// An absent path contributes 0, so a default instance hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			ret += (BasePath == null) ? 0 : BasePath.GetHashCode();
			return ret;
		}
		#endregion
			
		#region ToString
		/// <summary>
		/// Prints &lt;BasePath=NA &gt; for an absent path and &lt;BasePath=d &gt; for "d".
		/// </summary>
		override public string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("BasePath="); if (BasePath == null) { sb.Append("NA"); } else { sb.Append(BasePath.ToString()); } sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		#endregion
	}
	/// <summary>
	/// SMB variant with the same five members, the same wire layout and the same ordering rules as
	/// DssRepositoryParamsV2_SR, so a group written by one class can be read by the other.
	/// </summary>
	public class DssSmbRepositoryParamsV3_SR : BaseSerializable
	{
		public string Device { get; protected set; }
		public string UserName { get; protected set; }
		public string Password { get; protected set; }
		public string Domain { get; protected set; }
		public string BasePath { get; protected set; }
		
		public DssSmbRepositoryParamsV3_SR() 
			: this("", "", "", null, null)
		{
		}
		public DssSmbRepositoryParamsV3_SR(string device, string userName, string password, string domain, string basePath) 
			: base()
		{
			Device = device;
			UserName = userName;
			Password = password;
			Domain = domain;
			BasePath = basePath;
		}
		
		#region Serialization
		/// <summary>
		/// For example, Device "nas", UserName "u", Password "p", Domain "d" and BasePath null
		/// write &lt;&lt;"nas"&gt;&lt;"u"&gt;&lt;"p"&gt;&lt;1&gt;&lt;"d"&gt;&lt;0&gt;&gt;.
		/// </summary>
		override public void Serialize(StreamWriter s)
		{
			s.Write("<");

			// member<string> name=Device val=Device
			if (Device.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Device val=" + Device);
			s.Write("<\"" + Device + "\">");
						
			// member<string> name=UserName val=UserName
			if (UserName.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=UserName val=" + UserName);
			s.Write("<\"" + UserName + "\">");
						
			// member<string> name=Password val=Password
			if (Password.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Password val=****");
			s.Write("<\"" + Password + "\">");
						
			// member<optional<string>> name=Domain val=Domain		
			int hasValueDomain = (Domain == null) ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasValueDomain));
			if (hasValueDomain != 0)
			{
				if (Domain.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Domain val=" + Domain);
				s.Write("<\"" + Domain + "\">");
			}
						
			// member<optional<string>> name=BasePath val=BasePath		
			int hasValueBasePath = (BasePath == null) ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasValueBasePath));
			if (hasValueBasePath != 0)
			{
				if (BasePath.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=BasePath val=" + BasePath);
				s.Write("<\"" + BasePath + "\">");
			}
						
			s.Write(">");
		}
		
		/// <summary>
		/// Each member is assigned as soon as it is read. If a read throws part way through, the
		/// members read before it keep their new values and the rest keep their old ones.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] chBuf = new char[2];
			s.Read(chBuf, 0, 1);
			if (chBuf[0] == containerEndChar)
			{
				return false;
			}
			if (chBuf[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			
			// member<string> name=Device val=Device
			string device = "";
			DeserializeString(s, '*', out device);
			Device = device;
			
			// member<string> name=UserName val=UserName
			string userName = "";
			DeserializeString(s, '*', out userName);
			UserName = userName;
			
			// member<string> name=Password val=Password
			string password = "";
			DeserializeString(s, '*', out password);
			Password = password;
			
			// member<optional<string>> name=Domain val=Domain	
			Int32 hasValueDomain;
			DeserializeInt(s, '*', out hasValueDomain);	
			if (hasValueDomain != 0)
			{
				Domain = ""; // create object (empty)
				string domain = "";
				DeserializeString(s, '*', out domain);
				Domain = domain;
			}
			
			// member<optional<string>> name=BasePath val=BasePath	
			Int32 hasValueBasePath;
			DeserializeInt(s, '*', out hasValueBasePath);	
			if (hasValueBasePath != 0)
			{
				BasePath = ""; // create object (empty)
				string basePath = "";
				DeserializeString(s, '*', out basePath);
				BasePath = basePath;
			}
			
			s.Read(chBuf, 0, 1);
			if (chBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		/// <summary>
		/// Top-level read: '*' as the first character, a missing '&lt;' or a missing '&gt;' all end
		/// in FormatException.
		/// </summary>
		override public void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
		}
		#endregion
		
		#region Random
		/// <summary>
		/// Draws the three required strings first, then a presence decision and value for Domain,
		/// then the same for BasePath.
		/// </summary>
		override public void SetRandom(System.Random rand)
		{
			Device = RandomString(rand);
			UserName = RandomString(rand);
			Password = RandomString(rand);
			bool validDomain = rand.Next() % 2 != 0;
			if (validDomain) { Domain = ""; Domain = RandomString(rand); } else { Domain = null; }
			bool validBasePath = rand.Next() % 2 != 0;
			if (validBasePath) { BasePath = ""; BasePath = RandomString(rand); } else { BasePath = null; }
		}
		#endregion
		
		#region Comparison
		/// <summary>
		/// Field-by-field order: the required strings decide first, then presence and value of
		/// Domain, then presence and value of BasePath.
		/// </summary>
		public override int CompareTo(object o)
		{
			int ret;
			DssSmbRepositoryParamsV3_SR compTo = (DssSmbRepositoryParamsV3_SR)o;
			ret = Device.CompareTo(compTo.Device);
			if (ret != 0)  return ret;
			ret = UserName.CompareTo(compTo.UserName);
			if (ret != 0)  return ret;
			ret = Password.CompareTo(compTo.Password);
			if (ret != 0)  return ret;
			bool HasDomain = (Domain != null);
			bool HasDomainCompTo = (compTo.Domain != null);
			ret = HasDomain.CompareTo(HasDomainCompTo);
			if (ret != 0)  return ret;
			if (HasDomain)
			{
				ret = Domain.CompareTo(compTo.Domain);
				if (ret != 0)  return ret;
			}
			bool HasBasePath = (BasePath != null);
			bool HasBasePathCompTo = (compTo.BasePath != null);
			ret = HasBasePath.CompareTo(HasBasePathCompTo);
			if (ret != 0)  return ret;
			// When neither side has BasePath, the objects are equal at this point.
			if (!HasBasePath) { return 0; }
			ret = BasePath.CompareTo(compTo.BasePath);
			if (ret != 0)  return ret;
			return 0;
		}
		#endregion

		#region Equals
		override public bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			return (CompareTo(obj) == 0);
		}
		#endregion
		
		#region HashCode
		/// <summary>
		/// Summed hash with 0 for absent optionals. Swapping values between members leaves the
		/// result unchanged.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			ret += Device.GetHashCode();
			ret += UserName.GetHashCode();
			ret += Password.GetHashCode();
			ret += (Domain == null) ? 0 : Domain.GetHashCode();
			ret += (BasePath == null) ? 0 : BasePath.GetHashCode();
			return ret;
		}
		#endregion
			
		#region ToString
		/// <summary>
		/// Masks the password and prints NA for absent Domain or BasePath.
		/// </summary>
		override public string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("Device="); sb.Append(Device.ToString()); sb.Append(" ");
			sb.Append("UserName="); sb.Append(UserName.ToString()); sb.Append(" ");
			sb.Append("Password="); sb.Append("****"); sb.Append(" ");
			sb.Append("Domain="); if (Domain == null) { sb.Append("NA"); } else { sb.Append(Domain.ToString()); } sb.Append(" ");
			sb.Append("BasePath="); if (BasePath == null) { sb.Append("NA"); } else { sb.Append(BasePath.ToString()); } sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		#endregion
	}
	/// <summary>
	/// NFS variant with a required Device and an optional BasePath only. It has no credentials, so
	/// its ToString masks nothing.
	/// </summary>
	public class DssNfsRepositoryParamsV3_SR : BaseSerializable
	{
		public string Device { get; protected set; }
		public string BasePath { get; protected set; }
		
		public DssNfsRepositoryParamsV3_SR() 
			: this("", null)
		{
		}
		public DssNfsRepositoryParamsV3_SR(string device, string basePath) 
			: base()
		{
			Device = device;
			BasePath = basePath;
		}
		
		#region Serialization
		/// <summary>
		/// Device "h" with BasePath "/e" writes &lt;&lt;"h"&gt;&lt;1&gt;&lt;"/e"&gt;&gt;, and with
		/// no BasePath it writes &lt;&lt;"h"&gt;&lt;0&gt;&gt;.
		/// </summary>
		override public void Serialize(StreamWriter s)
		{
			s.Write("<");

			// member<string> name=Device val=Device
			if (Device.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Device val=" + Device);
			s.Write("<\"" + Device + "\">");
						
			// member<optional<string>> name=BasePath val=BasePath		
			int hasValueBasePath = (BasePath == null) ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasValueBasePath));
			if (hasValueBasePath != 0)
			{
				if (BasePath.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=BasePath val=" + BasePath);
				s.Write("<\"" + BasePath + "\">");
			}
						
			s.Write(">");
		}
		
		/// <summary>
		/// Reads Device and then the optional BasePath. Device must be followed by a flag group, or
		/// the '&gt;' check at the end fails.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] chBuf = new char[2];
			s.Read(chBuf, 0, 1);
			if (chBuf[0] == containerEndChar)
			{
				return false;
			}
			if (chBuf[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			
			// member<string> name=Device val=Device
			string device = "";
			DeserializeString(s, '*', out device);
			Device = device;
			
			// member<optional<string>> name=BasePath val=BasePath	
			Int32 hasValueBasePath;
			DeserializeInt(s, '*', out hasValueBasePath);	
			if (hasValueBasePath != 0)
			{
				BasePath = ""; // create object (empty)
				string basePath = "";
				DeserializeString(s, '*', out basePath);
				BasePath = basePath;
			}
			
			s.Read(chBuf, 0, 1);
			if (chBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		override public void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
		}
		#endregion
		
		#region Random
		/// <summary>
		/// Device is always filled, and BasePath is present about half the time.
		/// </summary>
		override public void SetRandom(System.Random rand)
		{
			Device = RandomString(rand);
			bool validBasePath = rand.Next() % 2 != 0;
			if (validBasePath) { BasePath = ""; BasePath = RandomString(rand); } else { BasePath = null; }
		}
		#endregion
		
		#region Comparison
		/// <summary>
		/// Device decides first. Then an absent BasePath sorts before a present one.
		/// </summary>
		public override int CompareTo(object o)
		{
			int ret;
			DssNfsRepositoryParamsV3_SR compTo = (DssNfsRepositoryParamsV3_SR)o;
			ret = Device.CompareTo(compTo.Device);
			if (ret != 0)  return ret;
			bool HasBasePath = (BasePath != null);
			bool HasBasePathCompTo = (compTo.BasePath != null);
			ret = HasBasePath.CompareTo(HasBasePathCompTo);
			if (ret != 0)  return ret;
			if (!HasBasePath) { return 0; }
			ret = BasePath.CompareTo(compTo.BasePath);
			if (ret != 0)  return ret;
			return 0;
		}
		#endregion

		#region Equals
		override public bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			return (CompareTo(obj) == 0);
		}
		#endregion
		
		#region HashCode
		/// <summary>
		/// Device's hash plus the path's hash, or plus 0 when the path is absent.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			ret += Device.GetHashCode();
			ret += (BasePath == null) ? 0 : BasePath.GetHashCode();
			return ret;
		}
		#endregion
			
		#region ToString
		/// <summary>
		/// Gives, for example, &lt;Device=h BasePath=NA &gt;.
		/// </summary>
		override public string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("Device="); sb.Append(Device.ToString()); sb.Append(" ");
			sb.Append("BasePath="); if (BasePath == null) { sb.Append("NA"); } else { sb.Append(BasePath.ToString()); } sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		#endregion
	}
	/// <summary>
	/// Catalyst variant: four required strings followed by seven numeric and boolean values, all
	/// written and read in declaration order.
	/// </summary>
	public class DssCatalystRepositoryParamsV3_SR : BaseSerializable
	{
		public string Device { get; protected set; }
		public string UserName { get; protected set; }
		public string Password { get; protected set; }
		public string Store { get; protected set; }
		public int PortCmd { get; protected set; }
		public int PortData { get; protected set; }
		public int MaxSessionsCmd { get; protected set; }
		public int MaxSessionsData { get; protected set; }
		public bool IsWan { get; protected set; }
		public bool IsFiber { get; protected set; }
		public int LogLevel { get; protected set; }
		
		/// <summary>
		/// All strings are empty, numbers zero and flags false, so a default instance passes the
		/// double-quote checks and serializes without an exception.
		/// </summary>
		public DssCatalystRepositoryParamsV3_SR() 
			: this("", "", "", "", 0, 0, 0, 0, false, false, 0)
		{
		}
		public DssCatalystRepositoryParamsV3_SR(string device, string userName, string password, string store, int portCmd, int portData, int maxSessionsCmd, int maxSessionsData, bool isWan, bool isFiber, int logLevel) 
			: base()
		{
			Device = device;
			UserName = userName;
			Password = password;
			Store = store;
			PortCmd = portCmd;
			PortData = portData;
			MaxSessionsCmd = maxSessionsCmd;
			MaxSessionsData = maxSessionsData;
			IsWan = isWan;
			IsFiber = isFiber;
			LogLevel = logLevel;
		}
		
		#region Serialization
		/// <summary>
		/// Numbers are written in uppercase hex with no padding or prefix: PortCmd 445 becomes
		/// &lt;1BD&gt;, 0 becomes &lt;0&gt; and -1 becomes &lt;FFFFFFFF&gt;. The booleans are
		/// written as &lt;1&gt; or &lt;0&gt;.
		/// </summary>
		override public void Serialize(StreamWriter s)
		{
			s.Write("<");

			// member<string> name=Device val=Device
			if (Device.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Device val=" + Device);
			s.Write("<\"" + Device + "\">");
						
			// member<string> name=UserName val=UserName
			if (UserName.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=UserName val=" + UserName);
			s.Write("<\"" + UserName + "\">");
						
			// member<string> name=Password val=Password
			if (Password.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Password val=****");
			s.Write("<\"" + Password + "\">");
						
			// member<string> name=Store val=Store
			if (Store.Contains("\""))  throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Store val=" + Store);
			s.Write("<\"" + Store + "\">");
						
			// member<int> name=PortCmd val=PortCmd
			s.Write(string.Format("<{0:X}>", PortCmd));

			// member<int> name=PortData val=PortData
			s.Write(string.Format("<{0:X}>", PortData));

			// member<int> name=MaxSessionsCmd val=MaxSessionsCmd
			s.Write(string.Format("<{0:X}>", MaxSessionsCmd));

			// member<int> name=MaxSessionsData val=MaxSessionsData
			s.Write(string.Format("<{0:X}>", MaxSessionsData));

			// member<bool> name=IsWan val=IsWan
			s.Write(string.Format("<{0:X}>", IsWan ? 1 : 0));

			// member<bool> name=IsFiber val=IsFiber
			s.Write(string.Format("<{0:X}>", IsFiber ? 1 : 0));

			// member<int> name=LogLevel val=LogLevel
			s.Write(string.Format("<{0:X}>", LogLevel));

			// This closing '>' ends the group that Deserialize checks for after LogLevel.
			s.Write(">");
		}
		
		/// <summary>
		/// Only the position of each group identifies its member. Adding or moving a member in one
		/// method but not the other shifts every later value.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] chBuf = new char[2];
			s.Read(chBuf, 0, 1);
			if (chBuf[0] == containerEndChar)
			{
				return false;
			}
			if (chBuf[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			
			// member<string> name=Device val=Device
			string device = "";
			DeserializeString(s, '*', out device);
			Device = device;
			
			// member<string> name=UserName val=UserName
			string userName = "";
			DeserializeString(s, '*', out userName);
			UserName = userName;
			
			// member<string> name=Password val=Password
			string password = "";
			DeserializeString(s, '*', out password);
			Password = password;
			
			// member<string> name=Store val=Store
			string store = "";
			DeserializeString(s, '*', out store);
			Store = store;

			// member<int> name=PortCmd val=PortCmd
			Int32 portCmd= 0;
			DeserializeInt(s, '*', out portCmd);
			PortCmd = portCmd;

			// member<int> name=PortData val=PortData
			Int32 portData= 0;
			DeserializeInt(s, '*', out portData);
			PortData = portData;

			// member<int> name=MaxSessionsCmd val=MaxSessionsCmd
			Int32 maxSessionsCmd= 0;
			DeserializeInt(s, '*', out maxSessionsCmd);
			MaxSessionsCmd = maxSessionsCmd;

			// member<int> name=MaxSessionsData val=MaxSessionsData
			Int32 maxSessionsData= 0;
			DeserializeInt(s, '*', out maxSessionsData);
			MaxSessionsData = maxSessionsData;

			// member<bool> name=IsWan val=IsWan
			bool isWan= false;
			// Serialize writes this flag as the hex digit 1 or 0, so the read here must accept
			// that same form.
			DeserializeBool(s, '*', out isWan);
			IsWan = isWan;

			// member<bool> name=IsFiber val=IsFiber
			bool isFiber= false;
			DeserializeBool(s, '*', out isFiber);
			IsFiber = isFiber;

			// member<int> name=LogLevel val=LogLevel
			Int32 logLevel= 0;
			DeserializeInt(s, '*', out logLevel);
			LogLevel = logLevel;
			// After the eleven member groups, the next character must be the closing '>'.
			s.Read(chBuf, 0, 1);
			if (chBuf[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		override public void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
		}
		#endregion
		
		#region Random
		/// <summary>
		/// Ports, session counts and LogLevel come from rand.Next(), which ranges from 0 up to but
		/// not including int.MaxValue, so negative values never appear here. Each flag comes from
		/// rand.Next(0, 2), which is 0 or 1, cast to byte and tested against zero.
		/// </summary>
		override public void SetRandom(System.Random rand)
		{
			Device = RandomString(rand);
			UserName = RandomString(rand);
			Password = RandomString(rand);
			Store = RandomString(rand);
			PortCmd = rand.Next();
			PortData = rand.Next();
			MaxSessionsCmd = rand.Next();
			MaxSessionsData = rand.Next();
			IsWan = (byte)rand.Next(0, 2) != 0;
			IsFiber = (byte)rand.Next(0, 2) != 0;
			LogLevel = rand.Next();
		}
		#endregion
		
		#region Comparison
		/// <summary>
		/// Compares the four strings first, then PortCmd, PortData and the two session counts, then
		/// the flags with false before true, and LogLevel last. The first difference decides.
		/// </summary>
		public override int CompareTo(object o)
		{
			int ret;
			DssCatalystRepositoryParamsV3_SR compTo = (DssCatalystRepositoryParamsV3_SR)o;
			ret = Device.CompareTo(compTo.Device);
			if (ret != 0)  return ret;
			ret = UserName.CompareTo(compTo.UserName);
			if (ret != 0)  return ret;
			ret = Password.CompareTo(compTo.Password);
			if (ret != 0)  return ret;
			ret = Store.CompareTo(compTo.Store);
			if (ret != 0)  return ret;
			ret = PortCmd.CompareTo(compTo.PortCmd);
			if (ret != 0)  return ret;
			ret = PortData.CompareTo(compTo.PortData);
			if (ret != 0)  return ret;
			ret = MaxSessionsCmd.CompareTo(compTo.MaxSessionsCmd);
			if (ret != 0)  return ret;
			ret = MaxSessionsData.CompareTo(compTo.MaxSessionsData);
			if (ret != 0)  return ret;
			ret = IsWan.CompareTo(compTo.IsWan);
			if (ret != 0)  return ret;
			ret = IsFiber.CompareTo(compTo.IsFiber);
			if (ret != 0)  return ret;
			ret = LogLevel.CompareTo(compTo.LogLevel);
			if (ret != 0)  return ret;
			return 0;
		}
		#endregion

		#region Equals
		/// <summary>
		/// Same rule as the other classes: the exact runtime type must match, then CompareTo must
		/// return 0.
		/// </summary>
		override public bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			
			return (CompareTo(obj) == 0);
		}
		#endregion
		
		#region HashCode
		/// <summary>
		/// int.GetHashCode returns the value itself, and bool.GetHashCode gives 1 for true and 0
		/// for false. So PortCmd 445 with IsWan true adds 446 to the string hashes.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 0;
			ret += Device.GetHashCode();
			ret += UserName.GetHashCode();
			ret += Password.GetHashCode();
			ret += Store.GetHashCode();
			ret += PortCmd.GetHashCode();
			ret += PortData.GetHashCode();
			ret += MaxSessionsCmd.GetHashCode();
			ret += MaxSessionsData.GetHashCode();
			ret += IsWan.GetHashCode();
			ret += IsFiber.GetHashCode();
			ret += LogLevel.GetHashCode();
			return ret;
		}
		#endregion
			
		#region ToString
		/// <summary>
		/// Prints numbers in decimal and booleans as True or False. For example, PortCmd=445
		/// appears here, while the stream holds 1BD.
		/// </summary>
		override public string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("Device="); sb.Append(Device.ToString()); sb.Append(" ");
			sb.Append("UserName="); sb.Append(UserName.ToString()); sb.Append(" ");
			sb.Append("Password="); sb.Append("****"); sb.Append(" ");
			sb.Append("Store="); sb.Append(Store.ToString()); sb.Append(" ");
			sb.Append("PortCmd="); sb.Append(PortCmd.ToString()); sb.Append(" ");
			sb.Append("PortData="); sb.Append(PortData.ToString()); sb.Append(" ");
			sb.Append("MaxSessionsCmd="); sb.Append(MaxSessionsCmd.ToString()); sb.Append(" ");
			sb.Append("MaxSessionsData="); sb.Append(MaxSessionsData.ToString()); sb.Append(" ");
			sb.Append("IsWan="); sb.Append(IsWan.ToString()); sb.Append(" ");
			sb.Append("IsFiber="); sb.Append(IsFiber.ToString()); sb.Append(" ");
			sb.Append("LogLevel="); sb.Append(LogLevel.ToString()); sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		#endregion
	}
}
