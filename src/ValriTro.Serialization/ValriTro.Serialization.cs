/*
 * Defines message types that write themselves to a StreamWriter in a bracketed text format and
 * read that format back from a StreamReader, plus enums that sit beside them. Each object is
 * framed by '<' and '>', with unsigned and int fields written as uppercase hex in their own angle
 * brackets and strings as quoted text in angle brackets; a dictionary is wrapped in braces with
 * alternating key and value strings. Deserialize(StreamReader) calls the two-argument overload
 * with '*' as the container end char and turns a false result into a FormatException. Equals and
 * CompareTo agree field by field, and SetRandom fills every field from a Random.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{

/// <summary>
/// Serialize, Deserialize and CompareTo all visit the fields in the same order, CpuUsage first and
/// BottleneckName last; changing the order in Serialize or Deserialize alone breaks round trips.
/// </summary>
public class DssQueryDssReportRsp_SR : BaseSerializable
{
    
    public UInt64 CpuUsage { get; protected set; } 
    
    public UInt64 HeapUsage { get; protected set; } 
    
    public UInt64 PoolUsage { get; protected set; } 
    
    public int NumOfBackups { get; protected set; } 
    
    public int NumOfRestores { get; protected set; } 
    
    public System.String BottleneckName { get; protected set; } 

    /// <summary>
    /// The defaults give Serialize a non-null BottleneckName, which it needs for the Contains
    /// check.
    /// </summary>
    public DssQueryDssReportRsp_SR()
    {
        CpuUsage = 0;
        HeapUsage = 0;
        PoolUsage = 0;
        NumOfBackups = 0;
        NumOfRestores = 0;
        BottleneckName = "";
    }

    public DssQueryDssReportRsp_SR(UInt64 cpuUsage,
        UInt64 heapUsage,
        UInt64 poolUsage,
        int numOfBackups,
        int numOfRestores,
        String bottleneckName
    )
    {
        CpuUsage = cpuUsage;
        HeapUsage = heapUsage;
        PoolUsage = poolUsage;
        NumOfBackups = numOfBackups;
        NumOfRestores = numOfRestores;
        BottleneckName = bottleneckName;
    }

    
    /// <summary>
    /// Example: CpuUsage 255, HeapUsage 16, PoolUsage 0, NumOfBackups 2, NumOfRestores 10 and
    /// BottleneckName "io" write
    /// &lt;&lt;FF&gt;&lt;10&gt;&lt;0&gt;&lt;2&gt;&lt;A&gt;&lt;"io"&gt;&gt;. Hex is uppercase with
    /// no prefix or padding.
    /// </summary>
    public override void Serialize(StreamWriter s)
    {
        s.Write("<"); 
        
        s.Write(string.Format("<{0:X}>", CpuUsage));
        s.Write(string.Format("<{0:X}>", HeapUsage));
        s.Write(string.Format("<{0:X}>", PoolUsage));
        // An int formatted with X writes its two's complement bits, so -1 would appear as
        // FFFFFFFF.
        s.Write(string.Format("<{0:X}>", NumOfBackups));
        s.Write(string.Format("<{0:X}>", NumOfRestores));
		// A quote inside the name would end the quoted token early on read, so the method throws
		// here, after the numeric fields have already been written to the stream.
		if (BottleneckName.Contains("\""))
			throw new Exception("serializer cannot serialize strings with double quotes (\") member name=" + "BottleneckName" +" val="+BottleneckName);
        s.Write("<\"" + BottleneckName + "\">");

        s.Write(">"); 
    }

    /// <summary>
    /// Returns false after reading a single char when that char equals containerEndChar, so a
    /// caller reading a sequence can detect its end. Any other char except '&lt;' is a format
    /// error. The fields are then read in the order Serialize writes them, each through a base
    /// helper given '*' as its end char.
    /// </summary>
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] tmpChar = new char[2];
        // At end of stream Read returns 0 and leaves tmpChar[0] as '\0', which fails the '<' check
        // unless containerEndChar is '\0'.
        s.Read(tmpChar, 0, 1); 

        if (tmpChar[0] == containerEndChar)
        {
            return false;
        }

        if (tmpChar[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }
        
        UInt64 cpuUsage = 0;
        DeserializeUlong(s, '*', out cpuUsage);
        CpuUsage = cpuUsage;
        
        UInt64 heapUsage = 0;
        DeserializeUlong(s, '*', out heapUsage);
        HeapUsage = heapUsage;
        
        UInt64 poolUsage = 0;
        DeserializeUlong(s, '*', out poolUsage);
        PoolUsage = poolUsage;
        
        int numOfBackups = 0;
        DeserializeInt(s, '*', out numOfBackups);
        NumOfBackups = numOfBackups;
        
        int numOfRestores = 0;
        DeserializeInt(s, '*', out numOfRestores);
        NumOfRestores = numOfRestores;
        
        string bottleneckName = "";
        DeserializeString(s, '*', out bottleneckName);
        BottleneckName = bottleneckName;

        // The closing '>' must come right after the last field, so extra data inside the frame
        // raises FormatException.
        s.Read(tmpChar, 0, 1); 

        if (tmpChar[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }

	return true;
    }
    // overriden embedded class deserialization function
    public override void Deserialize(StreamReader s)
    {
        // Because '*' is the end char, a top-level input starting with '*' makes the overload
        // return false, which is reported as this FormatException.
        if (Deserialize(s, '*') == false)
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // ------------------------------ IComparable ------------------------------
    public override int CompareTo(object o)
    {
        // Orders by CpuUsage, then HeapUsage, PoolUsage, NumOfBackups, NumOfRestores and
        // BottleneckName, returning the first nonzero result. The cast throws InvalidCastException
        // when o is another type, and a null o fails at the first property access. The name
        // comparison uses string.CompareTo, which is culture-sensitive.
        int res = 0;

        DssQueryDssReportRsp_SR oRes = (DssQueryDssReportRsp_SR)o;

        res = CpuUsage.CompareTo(oRes.CpuUsage);
        if (res != 0)
            return res;
        
        res = HeapUsage.CompareTo(oRes.HeapUsage);
        if (res != 0)
            return res;
        
        res = PoolUsage.CompareTo(oRes.PoolUsage);
        if (res != 0)
            return res;
        
        res = NumOfBackups.CompareTo(oRes.NumOfBackups);
        if (res != 0)
            return res;
        
        res = NumOfRestores.CompareTo(oRes.NumOfRestores);
        if (res != 0)
            return res;
        
        res = BottleneckName.CompareTo(oRes.BottleneckName);
        if (res != 0)
            return res;
        
        return 0;
    }

    public override bool Equals(object obj)
    {
        // Checking the exact runtime type first keeps the cast in CompareTo from throwing, so
        // Equals returns false for null and for other types.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        return this.CompareTo(obj) == 0;
    }

    public override int GetHashCode()
    {
        // Summing the hashes of the same fields CompareTo uses keeps equal objects at equal hash
        // codes; the addition wraps on overflow in the default unchecked context.
        int hashCode = 0;

        hashCode += this.CpuUsage.GetHashCode();
        hashCode += this.HeapUsage.GetHashCode();
        hashCode += this.PoolUsage.GetHashCode();
        hashCode += this.NumOfBackups.GetHashCode();
        hashCode += this.NumOfRestores.GetHashCode();
        hashCode += this.BottleneckName.GetHashCode();

        return hashCode;
    }

    /// <summary>
    /// Output is for display: numbers are decimal rather than hex as in Serialize, and each field
    /// is followed by a space, e.g. &lt;CpuUsage=255 HeapUsage=16 ... BottleneckName=io &gt;.
    /// </summary>
    public override String ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");
        
        sb.Append("CpuUsage="); 
	sb.Append(CpuUsage.ToString());
        sb.Append(" ");
        sb.Append("HeapUsage="); 
	sb.Append(HeapUsage.ToString());
        sb.Append(" ");
        sb.Append("PoolUsage="); 
	sb.Append(PoolUsage.ToString());
        sb.Append(" ");
        sb.Append("NumOfBackups="); 
	sb.Append(NumOfBackups.ToString());
        sb.Append(" ");
        sb.Append("NumOfRestores="); 
	sb.Append(NumOfRestores.ToString());
        sb.Append(" ");
        sb.Append("BottleneckName="); 
	sb.Append(BottleneckName.ToString());
        sb.Append(" ");
        
        sb.Append(">");
        return sb.ToString();
    }

    /// <summary>
    /// rand.Next(0, Int32.MaxValue) excludes its upper bound, so the counts fall between 0 and
    /// Int32.MaxValue - 1 and are never negative.
    /// </summary>
    public override void SetRandom(Random rand)
    {
		CpuUsage = BaseSerializable.NextUInt64(rand);
        HeapUsage = BaseSerializable.NextUInt64(rand);
        PoolUsage = BaseSerializable.NextUInt64(rand);
        NumOfBackups = rand.Next(0, Int32.MaxValue);
        NumOfRestores = rand.Next(0, Int32.MaxValue);
		BottleneckName = RandomString(rand);
    }
}

/// <summary>
/// Single-field message using the same framing, so RepositoryId 4096 serializes as
/// &lt;&lt;1000&gt;&gt;.
/// </summary>
public class DssQueryRepositoryPropertiesReq_SR : BaseSerializable
{
    
    public UInt64 RepositoryId { get; protected set; } 

    public DssQueryRepositoryPropertiesReq_SR()
    {
        RepositoryId = 0;
    }

    public DssQueryRepositoryPropertiesReq_SR(UInt64 repositoryId
    )
    {
        RepositoryId = repositoryId;
    }

    
    public override void Serialize(StreamWriter s)
    {
        s.Write("<"); 
        
        s.Write(string.Format("<{0:X}>", RepositoryId));

        s.Write(">"); 
    }

    /// <summary>
    /// Same contract as the other classes: false when the first char is containerEndChar, and
    /// FormatException when the frame does not start with '&lt;' or end with '&gt;'.
    /// </summary>
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
        char[] tmpChar = new char[2];
        s.Read(tmpChar, 0, 1); 

        if (tmpChar[0] == containerEndChar)
        {
            return false;
        }

        if (tmpChar[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }
        
        UInt64 repositoryId = 0;
        DeserializeUlong(s, '*', out repositoryId);
        RepositoryId = repositoryId;

        s.Read(tmpChar, 0, 1); 

        if (tmpChar[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }

	return true;
    }
    // overriden embedded class deserialization function
    public override void Deserialize(StreamReader s)
    {
        if (Deserialize(s, '*') == false)
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // ------------------------------ IComparable ------------------------------
    public override int CompareTo(object o)
    {
        int res = 0;

        DssQueryRepositoryPropertiesReq_SR oRes = (DssQueryRepositoryPropertiesReq_SR)o;

        // With one field, order, equality and hash all follow RepositoryId alone.
        res = RepositoryId.CompareTo(oRes.RepositoryId);
        if (res != 0)
            return res;
        
        return 0;
    }

    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        return this.CompareTo(obj) == 0;
    }

    public override int GetHashCode()
    {
        int hashCode = 0;

        hashCode += this.RepositoryId.GetHashCode();

        return hashCode;
    }

    public override String ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");
        
        sb.Append("RepositoryId="); 
	sb.Append(RepositoryId.ToString());
        sb.Append(" ");
        
        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
		RepositoryId = BaseSerializable.NextUInt64(rand);

    }
}

/// <summary>
/// Pairs a string-to-string dictionary with a nested RcWithInnerError_SR that writes itself inside
/// this object's frame, after the dictionary.
/// </summary>
public class DssQueryRepositoryPropertiesRsp_SR : BaseSerializable
{
    
    public Dictionary<System.String, System.String> Properties { get; protected set; } 
    
    public RcWithInnerError_SR Res { get; protected set; } 

    public DssQueryRepositoryPropertiesRsp_SR()
    {
        Properties = new Dictionary<System.String, System.String>();
        Res = new RcWithInnerError_SR();
    }

    /// <summary>
    /// The dictionary passed in is stored as given, so later changes by the caller show through
    /// Properties, CompareTo and the hash code.
    /// </summary>
    public DssQueryRepositoryPropertiesRsp_SR(Dictionary<System.String, System.String> properties,
        RcWithInnerError_SR res
    )
    {
        Properties = properties;
        Res = res;
    }

    
    /// <summary>
    /// Example: Properties {"a":"1"} writes &lt;{&lt;"a"&gt;&lt;"1"&gt;} followed by the output of
    /// Res.Serialize and a closing '&gt;'. An empty dictionary writes {} with nothing between the
    /// braces. Pairs are written in the dictionary's enumeration order.
    /// </summary>
    public override void Serialize(StreamWriter s)
    {
        s.Write("<"); 

        s.Write("{");
        foreach (KeyValuePair<System.String, System.String> pair in Properties)
        {
		    // Keys and values are checked one at a time, so an exception here leaves the opening
		    // '{' and earlier pairs already written.
		    if (pair.Key.Contains("\""))
			    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=" + "pair.Key" +" val="+pair.Key);
            s.Write("<\"" + pair.Key + "\">");
		    if (pair.Value.Contains("\""))
			    throw new Exception("serializer cannot serialize strings with double quotes (\") member name=" + "pair.Value" +" val="+pair.Value);
            s.Write("<\"" + pair.Value + "\">");
    	}
        s.Write("}");
        
        Res.Serialize(s);

        s.Write(">"); 
    }

    public bool Deserialize(StreamReader s, char containerEndChar)
    {

        char[] tmpChar = new char[2];
        s.Read(tmpChar, 0, 1);

        if (tmpChar[0] == containerEndChar)
        {
            return false;
        }

        if (tmpChar[0] != '<')
        {
            throw new FormatException("class serialization does not start with '<'");
        }
        
        // Deserialize adds to the existing dictionary instead of replacing it, so it refuses to
        // run while entries are present; reuse needs a fresh instance or an empty dictionary.
        if (Properties.Count > 0)
            throw new FormatException(
                "Properties is not empty");

        s.Read(tmpChar, 0, 1);
        if (tmpChar[0] != '{')
            throw new FormatException("Dictionary serialization does not start with '}'");

    	// Each pass reads a key, then a value, both with '}' as the end char. A false result while
    	// reading a key is taken as the end of the dictionary, while a false result for the value
    	// means a key without a value and throws. Duplicate keys in the input do not fail: the
    	// indexer keeps the last value.
    	while (true)
    	{
            System.String key = "";
            
            bool check = DeserializeString(s, '}', out key);
            if (check == false)
            {
                break;
            }
    
            System.String mVal = "";
            check = DeserializeString(s, '}', out mVal);
    
            if (check == true)
            {
                Properties[key] = mVal;
            }
            else
            {
                throw new Exception("Unexpected dictionary value format");
            }
        }

        // Res is replaced with a newly read instance rather than filled in place.
        RcWithInnerError_SR res = new RcWithInnerError_SR();
        res.Deserialize(s, '*');
        Res = res;

        s.Read(tmpChar, 0, 1); 

        if (tmpChar[0] != '>')
        {
            throw new FormatException("class serialization does not end with '>'");
        }

	    return true;
    }
    // overriden embedded class deserialization function
    public override void Deserialize(StreamReader s)
    {
        if (Deserialize(s, '*') == false)
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    // ------------------------------ IComparable ------------------------------
    public override int CompareTo(object o)
    {
        // Dictionaries of different size order by the count difference, e.g. 3 entries against 5
        // returns -2. Equal-size dictionaries are copied into SortedDictionary so both are walked
        // in key order whatever their insertion order; the first differing key, then the first
        // differing value, decides. For {a:1,b:2} against {a:1,c:0}, keys b and c decide and the
        // result is negative. Only when every pair matches does Res decide.
        int res = 0;

        DssQueryRepositoryPropertiesRsp_SR oRes = (DssQueryRepositoryPropertiesRsp_SR)o;

        if (Properties.Count != oRes.Properties.Count)
        {
            return Properties.Count - oRes.Properties.Count;
        }

        SortedDictionary<System.String, System.String> thisWim = new SortedDictionary<System.String, System.String>(Properties);
        SortedDictionary<System.String, System.String> objWim = new SortedDictionary<System.String, System.String>(oRes.Properties);

        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<System.String, System.String>>
            thisEnum = thisWim.GetEnumerator();
        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<System.String, System.String>>
            objEnum = objWim.GetEnumerator();

        // Both sides have the same count at this point, so the two enumerators run out on the same
        // pass.
        while (thisEnum.MoveNext() && objEnum.MoveNext())
        {
            KeyValuePair<System.String, System.String> thisItem = thisEnum.Current;
            KeyValuePair<System.String, System.String> objItem = objEnum.Current;

            res = thisItem.Key.CompareTo(objItem.Key);
            if (res != 0)
                return res;

            res = thisItem.Value.CompareTo(objItem.Value);
            if (res != 0)
                return res;
        }
        
        res = Res.CompareTo(oRes.Res);
        if (res != 0)
            return res;
        
        return 0;
    }

    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        return this.CompareTo(obj) == 0;
    }

    public override int GetHashCode()
    {
        int hashCode = 0;

        // Addition is commutative, so the hash does not depend on enumeration order, which fits
        // CompareTo treating dictionaries with the same pairs as equal.
        foreach (KeyValuePair<System.String, System.String> item in Properties) hashCode += item.Key.GetHashCode() + item.Value.GetHashCode();
        hashCode += this.Res.GetHashCode();

        return hashCode;
    }

    public override String ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");
        
        sb.Append("Properties="); 
	sb.Append("{");
    // Pairs appear in enumeration order as key=>value followed by a space, e.g. {a=>1 b=>2 }.
    foreach (var pair in Properties)
    {
	    sb.Append(pair.Key + "=>");
	    sb.Append(pair.Value + " ");
    }
	sb.Append("}");
        sb.Append(" ");
        sb.Append("Res="); 
	sb.Append(Res.ToString());
        sb.Append(" ");
        
        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {

        // mapSize is 0 to 999. Random keys that repeat overwrite each other and entries already
        // present are kept, so the final count can differ from mapSize.
        Int32 mapSize = rand.Next(0, 1000);
        for (Int32 idx = 0; idx < mapSize; idx++)
        {
            string key = string.Empty;
            key = RandomString(rand);
            string val = string.Empty;
            val = RandomString(rand);
            Properties[key] = val;
        }
        Res.SetRandom(rand);
    }
}

//-------------- common enums  ---------------
public enum AnalyticsEventAccountType_SR  {
    ANALYTICS_ACCOUNT_DSS,
    ANALYTICS_ACCOUNT_VRA };

public enum AnalyticsEventPriority_SR  {
    NORMAL_PRIORITY,
    HIGH_PRIORITY,
    CRITICAL_PRIORITY };

public enum BackupState_SR  {
    BACKUP_STATE__NONE,
    BACKUP_STATE__CREATING,
    BACKUP_STATE__READY,
    BACKUP_STATE__ERROR };

public enum BitmapModeReasons_SR  {
    BM_MODE_REASON__NONE,
    BM_MODE_REASON__IO_ERR,
    BM_MODE_REASON__OUT_DRV_MEM,
    BM_MODE_REASON__OUT_OF_USER_MEM };

public enum CloneState_SR  {
    CLONE_STATE__NONE,
    CLONE_STATE__CLONE_DONE,
    CLONE_STATE__CLONING,
    CLONE_STATE__ERROR };

/// <summary>
/// Values start at 1, so default(CloudType_SR), which is 0, matches no named member.
/// </summary>
public enum CloudType_SR  {
    Amazon = 1,
    OpenStack = 2,
    Azure = 3 };

public enum CompressionAlgorithm_SR  {
    COMPRESSION_ALGORITHM__NONE,
    COMPRESSION_ALGORITHM__ZLIB };

public enum ConnectionRefuseReason_SR  {
    NotRefused,
    NotReady };

public enum CreateViewRc_SR  {
    CREATE_VIEW_RC__OK,
    CREATE_VIEW_RC__FAILED_ITERATING_OVER_SFS,
    CREATE_VIEW_RC__FAILED_FINDING_CP,
    CREATE_VIEW_RC__FAILED_INTERNAL,
    CREATE_VIEW_RC__ALREADY_EXISTS,
    CREATE_VIEW_RC__MIRROR_NOT_FOUND,
    CREATE_VIEW_RC__FAILED_STORAGE,
    CREATE_VIEW_RC__ABORTED };

public enum DataPoolParamsFlags_SR  {
    DATA_POOL_FLAGS_NONE,
    DATA_POOL_FLAGS_COMPRESSION_ENABLED };

public enum DssErrorEnum_SR  {
    SUCCESS,
    UNKNOWN,
    OUT_OF_SPACE };

/// <summary>
/// The first five members take 0 to 4; the test bounds jump to 100 and 200, leaving the values
/// between them unnamed.
/// </summary>
public enum DssPorterEndpointParamsType_SR  {
    DSS_ENDPOINT_PARAMS_TYPE_FIRST_INVALID,
    DSS_ENDPOINT_PARAMS_TYPE_VIEW,
    DSS_ENDPOINT_PARAMS_TYPE_DOM,
    DSS_ENDPOINT_PARAMS_TYPE_VRA_RESTORE,
    DSS_ENDPOINT_PARAMS_TYPE_DOM_MBPO,
    DSS_ENDPOINT_PARAMS_TYPE_FIRST_TEST = 100,
    DSS_ENDPOINT_PARAMS_TYPE_LAST_TEST = 200 };

public enum DssRepositoryType_SR  {
    DSS_REPTYPE_FIRST_INVALID,
    DSS_REPTYPE_LOCAL,
    DSS_REPTYPE_SMB,
    DSS_REPTYPE_NFS,
    DSS_REPTYPE_CATALYST,
    DSS_REPTYPE_AZURE_API,
    DSS_REPTYPE_AWS_S3,
    DSS_REPTYPE_LAST_INVALID };

/// <summary>
/// Aliases share values: VIEW_STATE is 0, PAUSE_MIRROR is 8, MISSING_VOLUME follows at 9 and
/// NUM_FLAGS at 10.
/// </summary>
public enum HardenFreezeReason_SR  {
    VRA_INTERNAL_FIRST_FLAG = 0,
    VIEW_STATE = VRA_INTERNAL_FIRST_FLAG,
    ZALROLIN_FIRST_FLAG = 8,
    PAUSE_MIRROR = ZALROLIN_FIRST_FLAG,
    MISSING_VOLUME,
    NUM_FLAGS };

public enum JournalRole_SR  {
    JOURNAL_ROLE_FIRST_INVALID,
    JOURNAL_ROLE_HISTORY,
    JOURNAL_ROLE_FO,
    JOURNAL_ROLE_LAST_INVALID };

/// <summary>
/// NUM_FLAGS equals the number of members before it, 1 here, as in ROnlyViewFlagsBitNum_SR.
/// </summary>
public enum MirrorSettingsFlagsBitNum_SR  {
    BACKUP_CBT_TRACKING_ENABLED,
    NUM_FLAGS };

public enum ObjectState_SR  {
    OBJECT_STATE__NOT_EXIST,
    OBJECT_STATE__IDLE,
    OBJECT_STATE__ACTIVE,
    OBJECT_STATE__REMOVE_IN_PROGRESS,
    OBJECT_STATE__PAUSED,
    OBJECT_STATE__ONLY_IN_DRIVER,
    OBJECT_STATE__VRA_CONNECTION_ERROR,
    OBJECT_STATE__DURING_CREATION };

public enum PorterActionParamsType_SR  {
    DSS_PORTER_ACTION_PARAMS_TYPE_FIRST_INVALID };

public enum ProtectionGroupPriority_SR  {
    PG_PRIORITY__LOW,
    PG_PRIORITY__MEDIUM,
    PG_PRIORITY__HIGH };

public enum ROnlyViewFlagsBitNum_SR  {
    IS_CBT_BASED,
    NUM_FLAGS };

public enum RepositoryConnectionStatus_SR  {
    REPOSITORY__CONNECTED,
    REPOSITORY__DISCONNECTED };

/// <summary>
/// RC__SUCCESS is 0 and RC__LAST takes 45, one past the last return code before it.
/// </summary>
public enum ReturnCode_SR  {
    RC__SUCCESS,
    RC__ERROR,
    RC__OBJECT_DOESNT_EXIST,
    RC__OBJECT_CORRUPT,
    RC__VOLUME_RESTICTED,
    RC__STORAGE_ERROR,
    RC__OBJECT_DURING_CREATION,
    RC__OBJECT_ALREADY_EXISTS,
    RC__FILTER_ATTACHED_TO_VOL,
    RC__PARTIAL_SUCCESS,
    RC__ABORTED,
    RC__WAIT,
    RC__EMPTY,
    RC__OBJECT_UNDER_DESTRUCTION,
    RC__STOP,
    RC__TASK_DELETED,
    RC__OBJECT_NEED_TO_SKIP,
    RC__REACH_LIMIT,
    RC__NO_RESOURCES,
    RC__NET_ERROR,
    RC__TIME_OUT,
    RC__SHOULD_RETRY,
    RC__STOP_EXCLUDE_CURRENT,
    RC__STOP_INCLUDE_CURRENT,
    RC__IN_QUIESCE,
    RC__VIEW_IO_UNALLOWED,
    RC__PENDING,
    RC__LTR_CBT_FULL,
    RC__WRONG_OBJECT_STATE,
    RC__LTR_CBT_NOT_ENABLED,
    RC__DISABLED,
    RC__PARTIAL_GRAIN_LIST,
    RC__LTR_CBT_PERM_DISABLED,
    RC__CORRUPTED_GRAIN_LIST,
    RC__ORCHESTRATOR_GENERAL_ERROR,
    RC__OUT_OF_SPACE,
    RC__INNER_ERROR,
    RC__OUT_OF_SESSIONS,
    RC__RESTART_REQUIRED,
    RC__OBJECT_REMOVED,
    RC__PRE_PROCESSED,
    RC__FAILED_TO_FIND_CP,
    RC__LTR_OLDER_THAN_PREV_BACKUP_CP,
    RC__LTR_NO_CP_CBT,
    RC__DNS_NOT_CONFIGURED,
    RC__LAST };

public enum StrideStatus_SR  {
    READY,
    ACTIVE,
    ERROR };

public enum SyncCause_SR  {
    SYNC_CAUSE__NONE,
    SYNC_CAUSE__PREV_OWNER_IS_UNFAMILIAR_WITH_VOLUME,
    SYNC_CAUSE__NETWORK_ERROR,
    SYNC_CAUSE__VOLUME_HAS_BITMAP,
    SYNC_CAUSE__REQUESTED_FULL_SYNC,
    SYNC_CAUSE__ACTIVATION,
    SYNC_CAUSE__RECOVERY_OR_LOG_STORAGE_ERROR,
    SYNC_CAUSE__PROTECTED_STORAGE_ERROR,
    SYNC_CAUSE__OUT_OF_DRV_MEM,
    SYNC_CAUSE__OUT_OF_USER_MEM_LOCAL,
    SYNC_CAUSE__OUT_OF_USER_MEM_REMOTE,
    SYNC_CAUSE__APPLY_STOPPED_ON_CP,
    SYNC_CAUSE__UPDATE_CONFIGURATION };

public enum SyncState_SR  {
    SYNC_STATE__NONE,
    SYNC_STATE__SYNC,
    SYNC_STATE__NORMAL };

public enum ViewType_SR  {
    VIEW_TYPE__NONE,
    VIEW_TYPE__PROMOTE,
    VIEW_TYPE__TEST,
    VIEW_TYPE__UNKNOWN };

/// <summary>
/// Values start at 1, so the default value 0 matches no named member.
/// </summary>
public enum VolumeRole_SR  {
    VOLUME_ROLE__PROTECTING = 1,
    VOLUME_ROLE__LOG = 2 };

/// <summary>
/// FIRST_VERSION and OLDEST_COMPATIBLE are both 0, and VER_HOT_FIX is 3.
/// </summary>
public enum VraBinHotFixVersion_SR  {
    FIRST_VERSION = 0,
    OLDEST_COMPATIBLE = FIRST_VERSION,
    VER_HOT_FIX = 3 };

/// <summary>
/// All three members equal 1, so the current major version is also the oldest compatible one.
/// </summary>
public enum VraBinMajorVersion_SR  {
    FIRST_VERSION = 1,
    OLDEST_COMPATIBLE = FIRST_VERSION,
    VER_MAJOR = FIRST_VERSION };

/// <summary>
/// Counting up from XEME at 5, GLENLIVET is 20 and HIBIKI 21, so OLDEST_COMPATIBLE is 20 and
/// VER_MINOR is 21; inserting a member before HIBIKI would shift both.
/// </summary>
public enum VraBinMinorVersion_SR  {
    XEME = 5,
    YAK,
    ZEBRA,
    AMBER,
    CORKITE,
    DIAMOND,
    HALITE,
    LAPIS,
    QUARTZ,
    ATHENA,
    BALVENIE,
    CARDHU,
    DALMORE,
    EAGLERARE,
    FINLAGGAN,
    GLENLIVET,
    HIBIKI,
    OLDEST_COMPATIBLE = GLENLIVET,
    VER_MINOR = HIBIKI };

public enum VraConnectionStatus_SR  {
    VRA_CONNECTION_STATUS__NOT_CONNECTED,
    VRA_CONNECTION_STATUS__CONNECTED,
    VRA_CONNECTION_STATUS__NOT_COMPATIBLE };

public enum VraDriverStatus_SR  {
    DRIVER_STATUS_UNKNOWN,
    DRIVER_STATUS_UNLOADED,
    DRIVER_STATUS_LOADED };

public enum VraPlatform_SR  {
    HYPERVISOR,
    AZURE,
    AMAZON };

}
