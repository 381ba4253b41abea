/*
 * Holds repository parameters that write themselves to, and read themselves back from, a text
 * stream in a bracketed form: each record sits between '<' and '>', and each string field is
 * written as <"value">. Three classes hold flat strings, one holds four optional nested parameter
 * objects behind 0/1 presence flags, and one request wraps an id, an enum type and that container.
 * Each Deserialize(StreamReader, char) reads fields back in exactly the order Serialize writes
 * them. CompareTo drives Equals, GetHashCode sums field hashes, and ToString masks the secret
 * field.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
	/// <summary>
	/// Four string settings, serialized in the order ApplicationId, DirectoryId, ClientSecret,
	/// StorageAccountName; that order is the wire layout, so Serialize, Deserialize, CompareTo and
	/// the constructor argument list must stay in step.
	/// </summary>
	public class DssAzureApiRepositoryParams_SR : BaseSerializable
	{
		public string ApplicationId { get; protected set; }
		public string DirectoryId { get; protected set; }
		public string ClientSecret { get; protected set; }
		public string StorageAccountName { get; protected set; }

		/// <summary>
		/// Empty strings rather than nulls let Serialize, CompareTo, GetHashCode and ToString call
		/// string methods on every field without null checks.
		/// </summary>
		public DssAzureApiRepositoryParams_SR()
		{
			ApplicationId = "";
			DirectoryId = "";
			ClientSecret = "";
			StorageAccountName = "";
		}

		/// <summary>
		/// Arguments are stored as given; a null argument later makes Contains, CompareTo or
		/// GetHashCode on that field throw NullReferenceException.
		/// </summary>
		public DssAzureApiRepositoryParams_SR(string applicationId, string directoryId, string clientSecret, string storageAccountName)
		{
			ApplicationId = applicationId;
			DirectoryId = directoryId;
			ClientSecret = clientSecret;
			StorageAccountName = storageAccountName;
		}

		/// <summary>
		/// Writes one record; for ApplicationId "a" and the other three empty the output is
		/// &lt;&lt;"a"&gt;&lt;""&gt;&lt;""&gt;&lt;""&gt;&gt;. A throw on a later field leaves the
		/// earlier characters already written to s.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			// Values are delimited by double quotes, so a value containing one could not be told
			// apart from its closing delimiter and is rejected before anything of that field is
			// written.
			if (ApplicationId.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ApplicationId val=" + ApplicationId);
			s.Write("<\"" + ApplicationId + "\">");
			if (DirectoryId.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=DirectoryId val=" + DirectoryId);
			s.Write("<\"" + DirectoryId + "\">");
			// Unlike the other fields, the message prints **** instead of the value so the secret
			// does not end up in exception text or logs.
			if (ClientSecret.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ClientSecret val=****");
			s.Write("<\"" + ClientSecret + "\">");
			if (StorageAccountName.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=StorageAccountName val=" + StorageAccountName);
			s.Write("<\"" + StorageAccountName + "\">");
			s.Write(">");
		}

		/// <summary>
		/// Returns false without reading further when the first character is containerEndChar,
		/// letting a caller that reads a sequence of records stop at its terminator; any other
		/// first character must be '&lt;'.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] buffer = new char[2];
			// At end of stream Read returns 0 and leaves buffer[0] as the default '\0', which
			// matches neither the end marker nor '<', so an empty stream ends in the
			// FormatException below.
			s.Read(buffer, 0, 1);
			if (buffer[0] == containerEndChar)
			{
				return false;
			}
			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			// Each field is read into a local and then assigned, in the same order Serialize wrote
			// them; reordering these reads would shift every value into the wrong property.
			string applicationId = "";
			BaseSerializable.DeserializeString(s, '*', out applicationId);
			ApplicationId = applicationId;
			string directoryId = "";
			BaseSerializable.DeserializeString(s, '*', out directoryId);
			DirectoryId = directoryId;
			string clientSecret = "";
			BaseSerializable.DeserializeString(s, '*', out clientSecret);
			ClientSecret = clientSecret;
			string storageAccountName = "";
			BaseSerializable.DeserializeString(s, '*', out storageAccountName);
			StorageAccountName = storageAccountName;
			// The closing '>' confirms that exactly four fields were consumed; any extra field in
			// the stream fails here.
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		/// <summary>
		/// Used for a stand-alone record: '*' serves as the end marker, so a stream whose first
		/// character is '*' is reported as a failed deserialization instead of an empty result.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}

		/// <summary>
		/// Orders lexicographically by field in wire order, returning at the first difference. A
		/// null o or another type fails at the cast or the field access with an exception, not a
		/// result.
		/// </summary>
		public override int CompareTo(object o)
		{
			DssAzureApiRepositoryParams_SR other = (DssAzureApiRepositoryParams_SR)o;
			int result = ApplicationId.CompareTo(other.ApplicationId);
			if (result != 0) return result;
			result = DirectoryId.CompareTo(other.DirectoryId);
			if (result != 0) return result;
			result = ClientSecret.CompareTo(other.ClientSecret);
			if (result != 0) return result;
			return StorageAccountName.CompareTo(other.StorageAccountName);
		}

		/// <summary>
		/// Requires the exact same runtime type before delegating to CompareTo, so the cast in
		/// CompareTo cannot fail here and null gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}

		/// <summary>
		/// Sums the field hashes; in C#'s default unchecked context the additions wrap on overflow.
		/// Because a sum ignores order, swapping values between two fields yields the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			hash += ApplicationId.GetHashCode();
			hash += DirectoryId.GetHashCode();
			hash += ClientSecret.GetHashCode();
			hash += StorageAccountName.GetHashCode();
			return hash;
		}

		/// <summary>
		/// For ApplicationId "a", DirectoryId "b" and StorageAccountName "c" this gives
		/// &lt;ApplicationId=a DirectoryId=b ClientSecret=**** StorageAccountName=c &gt;, with a
		/// space before the closing bracket.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<");
			builder.Append("ApplicationId=");
			builder.Append(ApplicationId.ToString());
			builder.Append(" ");
			builder.Append("DirectoryId=");
			builder.Append(DirectoryId.ToString());
			builder.Append(" ");
			builder.Append("ClientSecret=");
			builder.Append("****");
			builder.Append(" ");
			builder.Append("StorageAccountName=");
			builder.Append(StorageAccountName.ToString());
			builder.Append(" ");
			builder.Append(">");
			return builder.ToString();
		}

		/// <summary>
		/// Draws from rand once per field in declared order, so a given Random sequence always
		/// assigns the same draw to the same field.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			ApplicationId = RandomString(rand);
			DirectoryId = RandomString(rand);
			ClientSecret = RandomString(rand);
			StorageAccountName = RandomString(rand);
		}
	}

	/// <summary>
	/// Same layout as the four-field class with ActiveDirectoryAuthority and StorageEndpointSuffix
	/// appended, giving six quoted fields inside one record; the two classes are separate types, so
	/// Equals between them is always false.
	/// </summary>
	public class DssAzureApiRepositoryParamsV2_SR : BaseSerializable
	{
		public string ApplicationId { get; protected set; }
		public string DirectoryId { get; protected set; }
		public string ClientSecret { get; protected set; }
		public string StorageAccountName { get; protected set; }
		public string ActiveDirectoryAuthority { get; protected set; }
		public string StorageEndpointSuffix { get; protected set; }

		public DssAzureApiRepositoryParamsV2_SR()
		{
			ApplicationId = "";
			DirectoryId = "";
			ClientSecret = "";
			StorageAccountName = "";
			ActiveDirectoryAuthority = "";
			StorageEndpointSuffix = "";
		}

		public DssAzureApiRepositoryParamsV2_SR(string applicationId, string directoryId, string clientSecret, string storageAccountName, string activeDirectoryAuthority, string storageEndpointSuffix)
		{
			ApplicationId = applicationId;
			DirectoryId = directoryId;
			ClientSecret = clientSecret;
			StorageAccountName = storageAccountName;
			ActiveDirectoryAuthority = activeDirectoryAuthority;
			StorageEndpointSuffix = storageEndpointSuffix;
		}

		/// <summary>
		/// Writes six &lt;"value"&gt; items between the outer brackets, checking each for double
		/// quotes just before writing it.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			if (ApplicationId.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ApplicationId val=" + ApplicationId);
			s.Write("<\"" + ApplicationId + "\">");
			if (DirectoryId.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=DirectoryId val=" + DirectoryId);
			s.Write("<\"" + DirectoryId + "\">");
			if (ClientSecret.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ClientSecret val=****");
			s.Write("<\"" + ClientSecret + "\">");
			if (StorageAccountName.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=StorageAccountName val=" + StorageAccountName);
			s.Write("<\"" + StorageAccountName + "\">");
			if (ActiveDirectoryAuthority.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ActiveDirectoryAuthority val=" + ActiveDirectoryAuthority);
			s.Write("<\"" + ActiveDirectoryAuthority + "\">");
			if (StorageEndpointSuffix.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=StorageEndpointSuffix val=" + StorageEndpointSuffix);
			s.Write("<\"" + StorageEndpointSuffix + "\">");
			s.Write(">");
		}

		/// <summary>
		/// Reads six strings in Serialize's order and then requires the closing '&gt;'; a record
		/// with fewer or more fields fails.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);
			if (buffer[0] == containerEndChar)
			{
				return false;
			}
			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			string applicationId = "";
			BaseSerializable.DeserializeString(s, '*', out applicationId);
			ApplicationId = applicationId;
			string directoryId = "";
			BaseSerializable.DeserializeString(s, '*', out directoryId);
			DirectoryId = directoryId;
			string clientSecret = "";
			BaseSerializable.DeserializeString(s, '*', out clientSecret);
			ClientSecret = clientSecret;
			string storageAccountName = "";
			BaseSerializable.DeserializeString(s, '*', out storageAccountName);
			StorageAccountName = storageAccountName;
			string activeDirectoryAuthority = "";
			BaseSerializable.DeserializeString(s, '*', out activeDirectoryAuthority);
			ActiveDirectoryAuthority = activeDirectoryAuthority;
			string storageEndpointSuffix = "";
			BaseSerializable.DeserializeString(s, '*', out storageEndpointSuffix);
			StorageEndpointSuffix = storageEndpointSuffix;
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}

		/// <summary>
		/// The two appended fields are compared last, so they only decide order when the first four
		/// fields are equal.
		/// </summary>
		public override int CompareTo(object o)
		{
			DssAzureApiRepositoryParamsV2_SR other = (DssAzureApiRepositoryParamsV2_SR)o;
			int result = ApplicationId.CompareTo(other.ApplicationId);
			if (result != 0) return result;
			result = DirectoryId.CompareTo(other.DirectoryId);
			if (result != 0) return result;
			result = ClientSecret.CompareTo(other.ClientSecret);
			if (result != 0) return result;
			result = StorageAccountName.CompareTo(other.StorageAccountName);
			if (result != 0) return result;
			result = ActiveDirectoryAuthority.CompareTo(other.ActiveDirectoryAuthority);
			if (result != 0) return result;
			return StorageEndpointSuffix.CompareTo(other.StorageEndpointSuffix);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}

		/// <summary>
		/// Adds all six field hashes with wrapping int addition.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			hash += ApplicationId.GetHashCode();
			hash += DirectoryId.GetHashCode();
			hash += ClientSecret.GetHashCode();
			hash += StorageAccountName.GetHashCode();
			hash += ActiveDirectoryAuthority.GetHashCode();
			hash += StorageEndpointSuffix.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<");
			builder.Append("ApplicationId=");
			builder.Append(ApplicationId.ToString());
			builder.Append(" ");
			builder.Append("DirectoryId=");
			builder.Append(DirectoryId.ToString());
			builder.Append(" ");
			builder.Append("ClientSecret=");
			builder.Append("****");
			builder.Append(" ");
			builder.Append("StorageAccountName=");
			builder.Append(StorageAccountName.ToString());
			builder.Append(" ");
			builder.Append("ActiveDirectoryAuthority=");
			builder.Append(ActiveDirectoryAuthority.ToString());
			builder.Append(" ");
			builder.Append("StorageEndpointSuffix=");
			builder.Append(StorageEndpointSuffix.ToString());
			builder.Append(" ");
			builder.Append(">");
			return builder.ToString();
		}

		public override void SetRandom(Random rand)
		{
			ApplicationId = RandomString(rand);
			DirectoryId = RandomString(rand);
			ClientSecret = RandomString(rand);
			StorageAccountName = RandomString(rand);
			ActiveDirectoryAuthority = RandomString(rand);
			StorageEndpointSuffix = RandomString(rand);
		}
	}

	/// <summary>
	/// Six S3-style string settings; SecretAccessKey comes before AccessKey in the wire layout and
	/// in the constructor, so callers must pass the arguments in this exact order.
	/// </summary>
	public class DssAwsS3RepositoryParams_SR : BaseSerializable
	{
		public string EndpointUrl { get; protected set; }
		public string Bucket { get; protected set; }
		public string SecretAccessKey { get; protected set; }
		public string AccessKey { get; protected set; }
		public string Region { get; protected set; }
		public string StorageClass { get; protected set; }

		public DssAwsS3RepositoryParams_SR()
		{
			EndpointUrl = "";
			Bucket = "";
			SecretAccessKey = "";
			AccessKey = "";
			Region = "";
			StorageClass = "";
		}

		/// <summary>
		/// All six strings are stored unchecked; the two key arguments are adjacent strings of the
		/// same type, so swapping them compiles without error.
		/// </summary>
		public DssAwsS3RepositoryParams_SR(string endpointUrl, string bucket, string secretAccessKey, string accessKey, string region, string storageClass)
		{
			EndpointUrl = endpointUrl;
			Bucket = bucket;
			SecretAccessKey = secretAccessKey;
			AccessKey = accessKey;
			Region = region;
			StorageClass = storageClass;
		}

		/// <summary>
		/// Writes EndpointUrl, Bucket, SecretAccessKey, AccessKey, Region and StorageClass as six
		/// quoted items inside one record.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			if (EndpointUrl.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=EndpointUrl val=" + EndpointUrl);
			s.Write("<\"" + EndpointUrl + "\">");
			if (Bucket.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Bucket val=" + Bucket);
			s.Write("<\"" + Bucket + "\">");
			// Only SecretAccessKey is masked in the message; AccessKey and the other fields appear
			// in full.
			if (SecretAccessKey.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=SecretAccessKey val=****");
			s.Write("<\"" + SecretAccessKey + "\">");
			if (AccessKey.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=AccessKey val=" + AccessKey);
			s.Write("<\"" + AccessKey + "\">");
			if (Region.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Region val=" + Region);
			s.Write("<\"" + Region + "\">");
			if (StorageClass.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=StorageClass val=" + StorageClass);
			s.Write("<\"" + StorageClass + "\">");
			s.Write(">");
		}

		/// <summary>
		/// Reads the six strings back in wire order, then requires the closing '&gt;'.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);
			if (buffer[0] == containerEndChar)
			{
				return false;
			}
			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			string endpointUrl = "";
			BaseSerializable.DeserializeString(s, '*', out endpointUrl);
			EndpointUrl = endpointUrl;
			string bucket = "";
			BaseSerializable.DeserializeString(s, '*', out bucket);
			Bucket = bucket;
			string secretAccessKey = "";
			BaseSerializable.DeserializeString(s, '*', out secretAccessKey);
			SecretAccessKey = secretAccessKey;
			string accessKey = "";
			BaseSerializable.DeserializeString(s, '*', out accessKey);
			AccessKey = accessKey;
			string region = "";
			BaseSerializable.DeserializeString(s, '*', out region);
			Region = region;
			string storageClass = "";
			BaseSerializable.DeserializeString(s, '*', out storageClass);
			StorageClass = storageClass;
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}

		/// <summary>
		/// Compares field by field in wire order; SecretAccessKey outranks AccessKey in the
		/// ordering.
		/// </summary>
		public override int CompareTo(object o)
		{
			DssAwsS3RepositoryParams_SR other = (DssAwsS3RepositoryParams_SR)o;
			int result = EndpointUrl.CompareTo(other.EndpointUrl);
			if (result != 0) return result;
			result = Bucket.CompareTo(other.Bucket);
			if (result != 0) return result;
			result = SecretAccessKey.CompareTo(other.SecretAccessKey);
			if (result != 0) return result;
			result = AccessKey.CompareTo(other.AccessKey);
			if (result != 0) return result;
			result = Region.CompareTo(other.Region);
			if (result != 0) return result;
			return StorageClass.CompareTo(other.StorageClass);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			hash += EndpointUrl.GetHashCode();
			hash += Bucket.GetHashCode();
			hash += SecretAccessKey.GetHashCode();
			hash += AccessKey.GetHashCode();
			hash += Region.GetHashCode();
			hash += StorageClass.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<");
			builder.Append("EndpointUrl=");
			builder.Append(EndpointUrl.ToString());
			builder.Append(" ");
			builder.Append("Bucket=");
			builder.Append(Bucket.ToString());
			builder.Append(" ");
			builder.Append("SecretAccessKey=");
			// Only SecretAccessKey is masked; AccessKey is printed in full.
			builder.Append("****");
			builder.Append(" ");
			builder.Append("AccessKey=");
			builder.Append(AccessKey.ToString());
			builder.Append(" ");
			builder.Append("Region=");
			builder.Append(Region.ToString());
			builder.Append(" ");
			builder.Append("StorageClass=");
			builder.Append(StorageClass.ToString());
			builder.Append(" ");
			builder.Append(">");
			return builder.ToString();
		}

		/// <summary>
		/// Consumes six draws from rand in declared order.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			EndpointUrl = RandomString(rand);
			Bucket = RandomString(rand);
			SecretAccessKey = RandomString(rand);
			AccessKey = RandomString(rand);
			Region = RandomString(rand);
			StorageClass = RandomString(rand);
		}
	}

	/// <summary>
	/// Container for four optional nested parameter objects, where null means that kind is absent;
	/// the wire form records presence explicitly so a reader knows whether a nested record follows.
	/// </summary>
	public class DssRepositoryParamsV3_SR : BaseSerializable
	{
		public DssLocalRepositoryParamsV3_SR LocalParams { get; protected set; }
		public DssSmbRepositoryParamsV3_SR SmbParams { get; protected set; }
		public DssNfsRepositoryParamsV3_SR NfsParams { get; protected set; }
		public DssCatalystRepositoryParamsV3_SR CatalystParams { get; protected set; }

		/// <summary>
		/// All four start null, so a default instance serializes as four zero flags:
		/// &lt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;.
		/// </summary>
		public DssRepositoryParamsV3_SR()
		{
			LocalParams = null;
			SmbParams = null;
			NfsParams = null;
			CatalystParams = null;
		}

		public DssRepositoryParamsV3_SR(DssLocalRepositoryParamsV3_SR localParams, DssSmbRepositoryParamsV3_SR smbParams, DssNfsRepositoryParamsV3_SR nfsParams, DssCatalystRepositoryParamsV3_SR catalystParams)
		{
			LocalParams = localParams;
			SmbParams = smbParams;
			NfsParams = nfsParams;
			CatalystParams = catalystParams;
		}

		/// <summary>
		/// Writes a presence flag before each member and that member's record only when the flag is
		/// 1; with only SmbParams set the output is &lt;&lt;0&gt;&lt;1&gt;…SMB
		/// record…&lt;0&gt;&lt;0&gt;&gt;.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			int hasLocal = LocalParams == null ? 0 : 1;
			// The {0:X} hex format turns the 0 or 1 flag into the single digit written inside the
			// brackets.
			s.Write(string.Format("<{0:X}>", hasLocal));
			if (hasLocal != 0)
			{
				LocalParams.Serialize(s);
			}
			int hasSmb = SmbParams == null ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasSmb));
			if (hasSmb != 0)
			{
				SmbParams.Serialize(s);
			}
			int hasNfs = NfsParams == null ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasNfs));
			if (hasNfs != 0)
			{
				NfsParams.Serialize(s);
			}
			int hasCatalyst = CatalystParams == null ? 0 : 1;
			s.Write(string.Format("<{0:X}>", hasCatalyst));
			if (hasCatalyst != 0)
			{
				CatalystParams.Serialize(s);
			}
			s.Write(">");
		}

		/// <summary>
		/// For each member it reads a flag and, only when the flag is nonzero, creates a fresh
		/// object and reads its record; a zero flag leaves the property as it was, so a new
		/// instance keeps null.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);
			if (buffer[0] == containerEndChar)
			{
				return false;
			}
			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			int hasLocal;
			// Any nonzero value counts as present, so a flag of 2 would be treated like 1.
			BaseSerializable.DeserializeInt(s, '*', out hasLocal);
			if (hasLocal != 0)
			{
				DssLocalRepositoryParamsV3_SR localParams = new DssLocalRepositoryParamsV3_SR();
				localParams.Deserialize(s, '*');
				LocalParams = localParams;
			}
			int hasSmb;
			BaseSerializable.DeserializeInt(s, '*', out hasSmb);
			if (hasSmb != 0)
			{
				DssSmbRepositoryParamsV3_SR smbParams = new DssSmbRepositoryParamsV3_SR();
				smbParams.Deserialize(s, '*');
				SmbParams = smbParams;
			}
			int hasNfs;
			BaseSerializable.DeserializeInt(s, '*', out hasNfs);
			if (hasNfs != 0)
			{
				DssNfsRepositoryParamsV3_SR nfsParams = new DssNfsRepositoryParamsV3_SR();
				nfsParams.Deserialize(s, '*');
				NfsParams = nfsParams;
			}
			int hasCatalyst;
			BaseSerializable.DeserializeInt(s, '*', out hasCatalyst);
			if (hasCatalyst != 0)
			{
				DssCatalystRepositoryParamsV3_SR catalystParams = new DssCatalystRepositoryParamsV3_SR();
				catalystParams.Deserialize(s, '*');
				CatalystParams = catalystParams;
			}
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}

		/// <summary>
		/// Compares presence first, then contents. bool.CompareTo ranks false before true, so when
		/// this has LocalParams and other does not, false.CompareTo(true) gives -1 and this sorts
		/// first.
		/// </summary>
		public override int CompareTo(object o)
		{
			int result;
			DssRepositoryParamsV3_SR other = (DssRepositoryParamsV3_SR)o;

			bool localNull = LocalParams == null;
			result = localNull.CompareTo(other.LocalParams == null);
			if (result != 0) return result;
			// Contents are compared only when both sides are present; the presence check above
			// guarantees other's member is non-null here.
			if (!localNull)
			{
				result = LocalParams.CompareTo(other.LocalParams);
				if (result != 0) return result;
			}

			bool smbNull = SmbParams == null;
			result = smbNull.CompareTo(other.SmbParams == null);
			if (result != 0) return result;
			if (!smbNull)
			{
				result = SmbParams.CompareTo(other.SmbParams);
				if (result != 0) return result;
			}

			bool nfsNull = NfsParams == null;
			result = nfsNull.CompareTo(other.NfsParams == null);
			if (result != 0) return result;
			if (!nfsNull)
			{
				result = NfsParams.CompareTo(other.NfsParams);
				if (result != 0) return result;
			}

			bool catalystNull = CatalystParams == null;
			result = catalystNull.CompareTo(other.CatalystParams == null);
			if (result != 0) return result;
			if (!catalystNull)
			{
				result = CatalystParams.CompareTo(other.CatalystParams);
				if (result != 0) return result;
			}
			return 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}

		/// <summary>
		/// Absent members contribute nothing, so an instance with all members null hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			if (LocalParams != null) hash += LocalParams.GetHashCode();
			if (SmbParams != null) hash += SmbParams.GetHashCode();
			if (NfsParams != null) hash += NfsParams.GetHashCode();
			if (CatalystParams != null) hash += CatalystParams.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Prints NA for an absent member and the member's own ToString otherwise, each followed by
		/// a space.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<");
			builder.Append("LocalParams=");
			if (LocalParams == null)
			{
				builder.Append("NA");
			}
			else
			{
				builder.Append(LocalParams.ToString());
			}
			builder.Append(" ");
			builder.Append("SmbParams=");
			if (SmbParams == null)
			{
				builder.Append("NA");
			}
			else
			{
				builder.Append(SmbParams.ToString());
			}
			builder.Append(" ");
			builder.Append("NfsParams=");
			if (NfsParams == null)
			{
				builder.Append("NA");
			}
			else
			{
				builder.Append(NfsParams.ToString());
			}
			builder.Append(" ");
			builder.Append("CatalystParams=");
			if (CatalystParams == null)
			{
				builder.Append("NA");
			}
			else
			{
				builder.Append(CatalystParams.ToString());
			}
			builder.Append(" ");
			builder.Append(">");
			return builder.ToString();
		}

		/// <summary>
		/// Each member is present when a draw from rand is odd; draws interleave with the members'
		/// own SetRandom calls, so the sequence consumed depends on earlier outcomes.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			bool hasLocal = rand.Next(0, int.MaxValue) % 2 != 0;
			if (hasLocal)
			{
				LocalParams = new DssLocalRepositoryParamsV3_SR();
				LocalParams.SetRandom(rand);
			}
			else
			{
				LocalParams = null;
			}
			bool hasSmb = rand.Next(0, int.MaxValue) % 2 != 0;
			if (hasSmb)
			{
				SmbParams = new DssSmbRepositoryParamsV3_SR();
				SmbParams.SetRandom(rand);
			}
			else
			{
				SmbParams = null;
			}
			bool hasNfs = rand.Next(0, int.MaxValue) % 2 != 0;
			if (hasNfs)
			{
				NfsParams = new DssNfsRepositoryParamsV3_SR();
				NfsParams.SetRandom(rand);
			}
			else
			{
				NfsParams = null;
			}
			bool hasCatalyst = rand.Next(0, int.MaxValue) % 2 != 0;
			if (hasCatalyst)
			{
				CatalystParams = new DssCatalystRepositoryParamsV3_SR();
				CatalystParams.SetRandom(rand);
			}
			else
			{
				CatalystParams = null;
			}
		}
	}

	/// <summary>
	/// Request carrying a repository id, its type and the V3 parameter container, serialized as an
	/// id, a type and the nested container record.
	/// </summary>
	public class DssOpenRepositoryV3Req_SR : BaseSerializable
	{
		public ulong RepositoryId { get; protected set; }
		public DssRepositoryType_SR RepositoryType { get; protected set; }
		public DssRepositoryParamsV3_SR RepositoryParams { get; protected set; }

		/// <summary>
		/// A non-null empty container lets Serialize, CompareTo, GetHashCode and SetRandom use
		/// RepositoryParams without a null check.
		/// </summary>
		public DssOpenRepositoryV3Req_SR()
		{
			RepositoryId = 0ul;
			RepositoryType = DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID;
			RepositoryParams = new DssRepositoryParamsV3_SR();
		}

		/// <summary>
		/// repositoryParams is stored as given; passing null makes Serialize, CompareTo,
		/// GetHashCode and SetRandom throw NullReferenceException.
		/// </summary>
		public DssOpenRepositoryV3Req_SR(ulong repositoryId, DssRepositoryType_SR repositoryType, DssRepositoryParamsV3_SR repositoryParams)
		{
			RepositoryId = repositoryId;
			RepositoryType = repositoryType;
			RepositoryParams = repositoryParams;
		}

		/// <summary>
		/// Writes the id and the enum's int value in hex; id 255 with a type whose int value is 3
		/// gives &lt;&lt;FF&gt;&lt;3&gt; followed by the container record and a closing '&gt;'.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			s.Write(string.Format("<{0:X}>", RepositoryId));
			s.Write(string.Format("<{0:X}>", (int)RepositoryType));
			RepositoryParams.Serialize(s);
			s.Write(">");
		}

		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] buffer = new char[2];
			s.Read(buffer, 0, 1);
			if (buffer[0] == containerEndChar)
			{
				return false;
			}
			if (buffer[0] != '<')
			{
				throw new FormatException("class serialization does not start with '<'");
			}
			// The id and type are read in the order they were written, before the nested
			// container.
			ulong repositoryId = 0ul;
			BaseSerializable.DeserializeUlong(s, '*', out repositoryId);
			RepositoryId = repositoryId;
			DssRepositoryType_SR repositoryType = DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID;
			BaseSerializable.DeserializeEnum<DssRepositoryType_SR>(s, '*', out repositoryType);
			RepositoryType = repositoryType;
			// A fresh container replaces any previous one, so members from an earlier state never
			// survive a read.
			DssRepositoryParamsV3_SR repositoryParams = new DssRepositoryParamsV3_SR();
			repositoryParams.Deserialize(s, '*');
			RepositoryParams = repositoryParams;
			s.Read(buffer, 0, 1);
			if (buffer[0] != '>')
			{
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}

		/// <summary>
		/// Orders by id, then by the enum's underlying value, then by the container's own
		/// presence-then-content ordering.
		/// </summary>
		public override int CompareTo(object o)
		{
			DssOpenRepositoryV3Req_SR other = (DssOpenRepositoryV3Req_SR)o;
			int result = RepositoryId.CompareTo(other.RepositoryId);
			if (result != 0) return result;
			result = RepositoryType.CompareTo(other.RepositoryType);
			if (result != 0) return result;
			return RepositoryParams.CompareTo(other.RepositoryParams);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			hash += RepositoryId.GetHashCode();
			hash += RepositoryType.GetHashCode();
			hash += RepositoryParams.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<");
			builder.Append("RepositoryId=");
			builder.Append(RepositoryId.ToString());
			builder.Append(" ");
			builder.Append("RepositoryType=");
			builder.Append(RepositoryType.ToString());
			builder.Append(" ");
			builder.Append("RepositoryParams=");
			builder.Append(RepositoryParams.ToString());
			builder.Append(" ");
			builder.Append(">");
			return builder.ToString();
		}

		/// <summary>
		/// Mutates the existing RepositoryParams in place instead of creating a new one.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			RepositoryId = BaseSerializable.NextUInt64(rand);
			// Any value from 0 to 99 is cast to the enum, including values with no named member;
			// C# allows this, and ToString then prints the number.
			RepositoryType = (DssRepositoryType_SR)rand.Next(0, 100);
			RepositoryParams.SetRandom(rand);
		}
	}
}
