/*
 * Defines the requests that open and close a repository and the optional parameter sets that open
 * requests carry. Each type can write itself to a bracketed hexadecimal text stream and read
 * itself back. An open request writes its id and type as hex tokens, then passes the same writer
 * or reader to its parameter object. That object writes a presence flag for each of six slots and,
 * when a flag is set, calls that slot's own serializer, so one stream runs depth-first through the
 * whole object tree. Reading must consume tokens in exactly the order writing produced them. Each
 * type also supplies field-by-field ordering, equality built on that ordering, an additive hash, a
 * readable string and random filling that draws from the given generator in field order.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Holds up to six parameter sets, any of which may be null. The wire form has exactly six flag
    /// tokens in declaration order. A null slot is written as &lt;0&gt; with no body, and a present
    /// slot as &lt;1&gt; followed by the nested object's own text.
    /// </summary>
    public class DssRepositoryParamsV4_SR : BaseSerializable
    {

        /// <summary>
        /// Setters are protected, so code outside this type and its subclasses sets these only
        /// through the constructors, Deserialize or SetRandom.
        /// </summary>
        public DssLocalRepositoryParamsV3_SR LocalParams { get; protected set; }
        public DssSmbRepositoryParamsV3_SR SmbParams { get; protected set; }
        public DssNfsRepositoryParamsV3_SR NfsParams { get; protected set; }
        public DssCatalystRepositoryParamsV3_SR CatalystParams { get; protected set; }
        public DssAzureApiRepositoryParams_SR AzureApiParams { get; protected set; }
        public DssAwsS3RepositoryParams_SR AwsS3Params { get; protected set; }

        /// <summary>
        /// Leaves every slot null, which Serialize writes as
        /// &lt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;. Deserialize keeps this
        /// null for any slot whose flag reads 0.
        /// </summary>
        public DssRepositoryParamsV4_SR()
        {
            this.LocalParams = null;
            this.SmbParams = null;
            this.NfsParams = null;
            this.CatalystParams = null;
            this.AzureApiParams = null;
            this.AwsS3Params = null;
        }

        /// <summary>
        /// Stores the given references as they are; a null argument counts as an absent slot in
        /// every other member.
        /// </summary>
        public DssRepositoryParamsV4_SR(DssLocalRepositoryParamsV3_SR localParams,
                                        DssSmbRepositoryParamsV3_SR smbParams,
                                        DssNfsRepositoryParamsV3_SR nfsParams,
                                        DssCatalystRepositoryParamsV3_SR catalystParams,
                                        DssAzureApiRepositoryParams_SR azureApiParams,
                                        DssAwsS3RepositoryParams_SR awsS3Params)
        {
            this.LocalParams = localParams;
            this.SmbParams = smbParams;
            this.NfsParams = nfsParams;
            this.CatalystParams = catalystParams;
            this.AzureApiParams = azureApiParams;
            this.AwsS3Params = awsS3Params;
        }

        /// <summary>
        /// Writes the outer '&lt;', then for each slot a flag token formatted with {0:X} (1 gives
        /// "1", 0 gives "0"), then the nested serialization only when the flag is 1, then the
        /// closing '&gt;'. With only LocalParams set, the output is '&lt;&lt;1&gt;', then the local
        /// text, then '&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;'.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The flag is computed once and used both for the token and for the branch, so a
            // written <1> is always followed by a body and a <0> never is.
            int localParamsValidity = (LocalParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", localParamsValidity));
            if (localParamsValidity != 0)
            {
               LocalParams.Serialize(s);
            }

            int smbParamsValidity = (SmbParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", smbParamsValidity));
            if (smbParamsValidity != 0)
            {
               SmbParams.Serialize(s);
            }

            int nfsParamsValidity = (NfsParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", nfsParamsValidity));
            if (nfsParamsValidity != 0)
            {
               NfsParams.Serialize(s);
            }

            int catalystParamsValidity = (CatalystParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", catalystParamsValidity));
            if (catalystParamsValidity != 0)
            {
               CatalystParams.Serialize(s);
            }

            int azureApiParamsValidity = (AzureApiParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", azureApiParamsValidity));
            if (azureApiParamsValidity != 0)
            {
               AzureApiParams.Serialize(s);
            }

            // AwsS3Params is the last slot written, and Deserialize reads it last as well, just
            // before checking for the closing '>'.
            int awsS3ParamsValidity = (AwsS3Params == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", awsS3ParamsValidity));
            if (awsS3ParamsValidity != 0)
            {
               AwsS3Params.Serialize(s);
            }

            // Closes the container opened at the start. Deserialize expects exactly this character
            // after the sixth slot and throws on anything else.
            s.Write(">");
        }

        /// <summary>
        /// Reads one character first. If it equals containerEndChar, the method returns false and
        /// the character stays consumed. Otherwise it parses the container into this instance and
        /// returns true, or throws FormatException when the opening or closing character is wrong.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buf = new char[2];

            // If we see a container end character, return false without deserializing the container

            s.Read(buf, 0, 1);
            // At end of stream, Read returns 0 and writes nothing, so buf[0] stays '\0' from the
            // new array; that fails the '<' check below and throws.
            if (buf[0] == containerEndChar)
            {
                return false;
            }

            // Check for container start character

            if (buf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Deserialize all fields

            // Deserialize LocalParams
            int localParamsValidity;
            // Every nested read in this method receives '*' as its end-character argument. The
            // Serialize method of this class writes no '*' itself.
            BaseSerializable.DeserializeInt(s, '*', out localParamsValidity);
            // A zero flag skips the block, so the slot keeps whatever it held before this call; on
            // an instance from the default constructor that value is null. Any nonzero flag is
            // treated as present.
            if (localParamsValidity != 0)
            {
               // The slot is assigned from the temporary only after the temporary's Deserialize
               // returns. If that call throws, the slot is left holding the empty instance created
               // on this line.
               this.LocalParams = new DssLocalRepositoryParamsV3_SR();
               DssLocalRepositoryParamsV3_SR localParamsTmp = new DssLocalRepositoryParamsV3_SR();
               localParamsTmp.Deserialize(s, '*');
               this.LocalParams = localParamsTmp;
            }
            // Deserialize SmbParams
            int smbParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out smbParamsValidity);
            if (smbParamsValidity != 0)
            {
               this.SmbParams = new DssSmbRepositoryParamsV3_SR();
               DssSmbRepositoryParamsV3_SR smbParamsTmp = new DssSmbRepositoryParamsV3_SR();
               smbParamsTmp.Deserialize(s, '*');
               this.SmbParams = smbParamsTmp;
            }
            // Deserialize NfsParams
            int nfsParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out nfsParamsValidity);
            if (nfsParamsValidity != 0)
            {
               this.NfsParams = new DssNfsRepositoryParamsV3_SR();
               DssNfsRepositoryParamsV3_SR nfsParamsTmp = new DssNfsRepositoryParamsV3_SR();
               nfsParamsTmp.Deserialize(s, '*');
               this.NfsParams = nfsParamsTmp;
            }
            // Deserialize CatalystParams
            int catalystParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out catalystParamsValidity);
            if (catalystParamsValidity != 0)
            {
               this.CatalystParams = new DssCatalystRepositoryParamsV3_SR();
               DssCatalystRepositoryParamsV3_SR catalystParamsTmp = new DssCatalystRepositoryParamsV3_SR();
               catalystParamsTmp.Deserialize(s, '*');
               this.CatalystParams = catalystParamsTmp;
            }
            // Deserialize AzureApiParams
            int azureApiParamsValidity;
            // Slot five is read as DssAzureApiRepositoryParams_SR. The V5 class reads
            // DssAzureApiRepositoryParamsV2_SR at the same position within identical framing.
            BaseSerializable.DeserializeInt(s, '*', out azureApiParamsValidity);
            if (azureApiParamsValidity != 0)
            {
               this.AzureApiParams = new DssAzureApiRepositoryParams_SR();
               DssAzureApiRepositoryParams_SR azureApiParamsTmp = new DssAzureApiRepositoryParams_SR();
               azureApiParamsTmp.Deserialize(s, '*');
               this.AzureApiParams = azureApiParamsTmp;
            }
            // Deserialize AwsS3Params
            int awsS3ParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out awsS3ParamsValidity);
            if (awsS3ParamsValidity != 0)
            {
               this.AwsS3Params = new DssAwsS3RepositoryParams_SR();
               DssAwsS3RepositoryParams_SR awsS3ParamsTmp = new DssAwsS3RepositoryParams_SR();
               awsS3ParamsTmp.Deserialize(s, '*');
               this.AwsS3Params = awsS3ParamsTmp;
            }

            // check for container end character
            s.Read(buf, 0, 1);
            // If the stream has ended, Read writes nothing and buf[0] still holds the opening '<',
            // so truncation also lands on this FormatException.
            if (buf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Top-level entry point. It passes '*' as the end character and turns a false return,
        /// which means the stream began with '*', into a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Compares the six slots in declaration order and returns the first nonzero result. For
        /// each slot it first compares null-ness as bools, where false sorts before true, so a
        /// present slot sorts before a null one. For example, LocalParams set here and null on rhs
        /// gives false.CompareTo(true) = -1. Only when both sides are present does it call the
        /// nested CompareTo.
        /// </summary>
        public override int CompareTo(object o)
        {
            /* Internal temp variables used for comparisons. */
            int tmpCmp;
            bool tmpValCmp;

            // A null o passes this cast and then throws NullReferenceException at the first rhs
            // access; an object of another type throws InvalidCastException. Equals screens out
            // both cases before calling here.
            DssRepositoryParamsV4_SR rhs = (DssRepositoryParamsV4_SR)o;

            tmpValCmp = (this.LocalParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.LocalParams == null);
            // Returns here when exactly one side is null. Otherwise both sides share the same
            // null-ness, so tmpValCmp being false means both slots are present.
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.LocalParams.CompareTo(rhs.LocalParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.SmbParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.SmbParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.SmbParams.CompareTo(rhs.SmbParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.NfsParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.NfsParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.NfsParams.CompareTo(rhs.NfsParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.CatalystParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.CatalystParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.CatalystParams.CompareTo(rhs.CatalystParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.AzureApiParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.AzureApiParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.AzureApiParams.CompareTo(rhs.AzureApiParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.AwsS3Params == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.AwsS3Params == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.AwsS3Params.CompareTo(rhs.AwsS3Params);
                if (0 != tmpCmp) { return tmpCmp; }
            }
            // Reached only when every slot is null on both sides or compares equal.
            return 0;
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance is never equal to a base
        /// instance even when every slot matches. Equality is then CompareTo returning 0.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false; 
            }
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Sums the slot hashes, with a null slot counting as 0, so an all-null instance hashes to
        /// 0. The sum wraps on overflow in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            result += (this.LocalParams == null) ? 0 : this.LocalParams.GetHashCode();
            result += (this.SmbParams == null) ? 0 : this.SmbParams.GetHashCode();
            result += (this.NfsParams == null) ? 0 : this.NfsParams.GetHashCode();
            result += (this.CatalystParams == null) ? 0 : this.CatalystParams.GetHashCode();
            result += (this.AzureApiParams == null) ? 0 : this.AzureApiParams.GetHashCode();
            result += (this.AwsS3Params == null) ? 0 : this.AwsS3Params.GetHashCode();

            return result;
        }

        /// <summary>
        /// Builds diagnostic text, not the wire format. Each slot appears as Name=value followed by
        /// a space, with NA for null. An empty instance gives '&lt;LocalParams=NA SmbParams=NA
        /// NfsParams=NA CatalystParams=NA AzureApiParams=NA AwsS3Params=NA &gt;', with a space
        /// before '&gt;'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("LocalParams=");
            if (this.LocalParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.LocalParams.ToString());
            }
            sb.Append(" ");

            sb.Append("SmbParams=");
            if (this.SmbParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.SmbParams.ToString());
            }
            sb.Append(" ");

            sb.Append("NfsParams=");
            if (this.NfsParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.NfsParams.ToString());
            }
            sb.Append(" ");

            sb.Append("CatalystParams=");
            if (this.CatalystParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.CatalystParams.ToString());
            }
            sb.Append(" ");

            sb.Append("AzureApiParams=");
            if (this.AzureApiParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.AzureApiParams.ToString());
            }
            sb.Append(" ");

            sb.Append("AwsS3Params=");
            if (this.AwsS3Params == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.AwsS3Params.ToString());
            }
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Makes each slot present or null with roughly even odds and fills present slots
        /// recursively. With a seeded Random the result repeats only while the number and order of
        /// draws, including those inside nested SetRandom calls, stay the same.
        /// </summary>
        public override void SetRandom(System.Random rand)
        {
            bool random_bool;

            // Next(0, Int32.MaxValue) returns 0 through Int32.MaxValue - 1. An odd draw such as 7
            // makes the slot present; an even draw such as 8 sets it to null.
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.LocalParams = new DssLocalRepositoryParamsV3_SR();
               this.LocalParams.SetRandom(rand);
            }
            else
            {
               // Clearing the slot explicitly means a value filled by an earlier call on a reused
               // instance does not survive.
               this.LocalParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.SmbParams = new DssSmbRepositoryParamsV3_SR();
               this.SmbParams.SetRandom(rand);
            }
            else
            {
               this.SmbParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.NfsParams = new DssNfsRepositoryParamsV3_SR();
               this.NfsParams.SetRandom(rand);
            }
            else
            {
               this.NfsParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.CatalystParams = new DssCatalystRepositoryParamsV3_SR();
               this.CatalystParams.SetRandom(rand);
            }
            else
            {
               this.CatalystParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.AzureApiParams = new DssAzureApiRepositoryParams_SR();
               this.AzureApiParams.SetRandom(rand);
            }
            else
            {
               this.AzureApiParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.AwsS3Params = new DssAwsS3RepositoryParams_SR();
               this.AwsS3Params.SetRandom(rand);
            }
            else
            {
               this.AwsS3Params = null;
            }
        }
    }

    /// <summary>
    /// Uses the same six-slot layout, flag tokens and ordering rules as DssRepositoryParamsV4_SR.
    /// Only the fifth slot differs: it holds DssAzureApiRepositoryParamsV2_SR.
    /// </summary>
    public class DssRepositoryParamsV5_SR : BaseSerializable
    {

        public DssLocalRepositoryParamsV3_SR LocalParams { get; protected set; }
        public DssSmbRepositoryParamsV3_SR SmbParams { get; protected set; }
        public DssNfsRepositoryParamsV3_SR NfsParams { get; protected set; }
        public DssCatalystRepositoryParamsV3_SR CatalystParams { get; protected set; }
        /// <summary>
        /// The only property whose type differs from the V4 class. Every member below that touches
        /// slot five works with this type.
        /// </summary>
        public DssAzureApiRepositoryParamsV2_SR AzureApiParams { get; protected set; }
        public DssAwsS3RepositoryParams_SR AwsS3Params { get; protected set; }

        /// <summary>
        /// All slots start null, and Deserialize leaves a slot at this value when its flag is 0.
        /// </summary>
        public DssRepositoryParamsV5_SR()
        {
            this.LocalParams = null;
            this.SmbParams = null;
            this.NfsParams = null;
            this.CatalystParams = null;
            this.AzureApiParams = null;
            this.AwsS3Params = null;
        }

        /// <summary>
        /// Stores the given references; a null argument becomes an absent slot, written as
        /// &lt;0&gt;.
        /// </summary>
        public DssRepositoryParamsV5_SR(DssLocalRepositoryParamsV3_SR localParams,
                                        DssSmbRepositoryParamsV3_SR smbParams,
                                        DssNfsRepositoryParamsV3_SR nfsParams,
                                        DssCatalystRepositoryParamsV3_SR catalystParams,
                                        DssAzureApiRepositoryParamsV2_SR azureApiParams,
                                        DssAwsS3RepositoryParams_SR awsS3Params)
        {
            this.LocalParams = localParams;
            this.SmbParams = smbParams;
            this.NfsParams = nfsParams;
            this.CatalystParams = catalystParams;
            this.AzureApiParams = azureApiParams;
            this.AwsS3Params = awsS3Params;
        }

        /// <summary>
        /// An instance with only AwsS3Params set writes
        /// '&lt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;1&gt;', then the nested text, then
        /// '&gt;'.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            int localParamsValidity = (LocalParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", localParamsValidity));
            if (localParamsValidity != 0)
            {
               LocalParams.Serialize(s);
            }

            int smbParamsValidity = (SmbParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", smbParamsValidity));
            if (smbParamsValidity != 0)
            {
               SmbParams.Serialize(s);
            }

            int nfsParamsValidity = (NfsParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", nfsParamsValidity));
            if (nfsParamsValidity != 0)
            {
               NfsParams.Serialize(s);
            }

            int catalystParamsValidity = (CatalystParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", catalystParamsValidity));
            if (catalystParamsValidity != 0)
            {
               CatalystParams.Serialize(s);
            }

            // Slot five's body comes from the V2 Azure type's own Serialize, but its flag token
            // has the same form as every other slot's.
            int azureApiParamsValidity = (AzureApiParams == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", azureApiParamsValidity));
            if (azureApiParamsValidity != 0)
            {
               AzureApiParams.Serialize(s);
            }

            int awsS3ParamsValidity = (AwsS3Params == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", awsS3ParamsValidity));
            if (awsS3ParamsValidity != 0)
            {
               AwsS3Params.Serialize(s);
            }

            s.Write(">");
        }

        /// <summary>
        /// Mirrors Serialize field by field. Adding, removing or reordering a slot must be done in
        /// both methods together, or every later token is read into the wrong slot.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buf = new char[2];

            // If we see a container end character, return false without deserializing the container

            s.Read(buf, 0, 1);
            // The character just read stays consumed even when it matches containerEndChar and
            // false is returned.
            if (buf[0] == containerEndChar)
            {
                return false;
            }

            // Check for container start character

            if (buf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Deserialize all fields

            // Deserialize LocalParams
            int localParamsValidity;
            // The flag token is read with '*' as its end-character argument, the same character
            // that every nested call in this method receives.
            BaseSerializable.DeserializeInt(s, '*', out localParamsValidity);
            if (localParamsValidity != 0)
            {
               this.LocalParams = new DssLocalRepositoryParamsV3_SR();
               DssLocalRepositoryParamsV3_SR localParamsTmp = new DssLocalRepositoryParamsV3_SR();
               localParamsTmp.Deserialize(s, '*');
               this.LocalParams = localParamsTmp;
            }
            // Deserialize SmbParams
            int smbParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out smbParamsValidity);
            if (smbParamsValidity != 0)
            {
               this.SmbParams = new DssSmbRepositoryParamsV3_SR();
               DssSmbRepositoryParamsV3_SR smbParamsTmp = new DssSmbRepositoryParamsV3_SR();
               smbParamsTmp.Deserialize(s, '*');
               this.SmbParams = smbParamsTmp;
            }
            // Deserialize NfsParams
            int nfsParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out nfsParamsValidity);
            if (nfsParamsValidity != 0)
            {
               this.NfsParams = new DssNfsRepositoryParamsV3_SR();
               DssNfsRepositoryParamsV3_SR nfsParamsTmp = new DssNfsRepositoryParamsV3_SR();
               nfsParamsTmp.Deserialize(s, '*');
               this.NfsParams = nfsParamsTmp;
            }
            // Deserialize CatalystParams
            int catalystParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out catalystParamsValidity);
            if (catalystParamsValidity != 0)
            {
               this.CatalystParams = new DssCatalystRepositoryParamsV3_SR();
               DssCatalystRepositoryParamsV3_SR catalystParamsTmp = new DssCatalystRepositoryParamsV3_SR();
               catalystParamsTmp.Deserialize(s, '*');
               this.CatalystParams = catalystParamsTmp;
            }
            // Deserialize AzureApiParams
            int azureApiParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out azureApiParamsValidity);
            // The only branch that differs from the V4 reader: it builds and parses a
            // DssAzureApiRepositoryParamsV2_SR.
            if (azureApiParamsValidity != 0)
            {
               this.AzureApiParams = new DssAzureApiRepositoryParamsV2_SR();
               DssAzureApiRepositoryParamsV2_SR azureApiParamsTmp = new DssAzureApiRepositoryParamsV2_SR();
               azureApiParamsTmp.Deserialize(s, '*');
               this.AzureApiParams = azureApiParamsTmp;
            }
            // Deserialize AwsS3Params
            int awsS3ParamsValidity;
            BaseSerializable.DeserializeInt(s, '*', out awsS3ParamsValidity);
            if (awsS3ParamsValidity != 0)
            {
               this.AwsS3Params = new DssAwsS3RepositoryParams_SR();
               DssAwsS3RepositoryParams_SR awsS3ParamsTmp = new DssAwsS3RepositoryParams_SR();
               awsS3ParamsTmp.Deserialize(s, '*');
               this.AwsS3Params = awsS3ParamsTmp;
            }

            // check for container end character
            s.Read(buf, 0, 1);
            // buf[0] still holds the opening '<' when Read finds no more input, so any stream
            // without a '>' here throws.
            if (buf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Top-level wrapper: a leading '*' is reported as FormatException instead of a false
        /// return.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Uses the same ordering as the V4 class: slots in declaration order, a present slot
        /// before a null one, and the nested CompareTo only when both sides are present.
        /// </summary>
        public override int CompareTo(object o)
        {
            /* Internal temp variables used for comparisons. */
            int tmpCmp;
            bool tmpValCmp;

            // o must be a non-null DssRepositoryParamsV5_SR. A DssRepositoryParamsV4_SR throws
            // InvalidCastException here, because neither class derives from the other.
            DssRepositoryParamsV5_SR rhs = (DssRepositoryParamsV5_SR)o;

            tmpValCmp = (this.LocalParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.LocalParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.LocalParams.CompareTo(rhs.LocalParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.SmbParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.SmbParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.SmbParams.CompareTo(rhs.SmbParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.NfsParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.NfsParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.NfsParams.CompareTo(rhs.NfsParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.CatalystParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.CatalystParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.CatalystParams.CompareTo(rhs.CatalystParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            // Slot five is ordered by the V2 Azure type's CompareTo.
            tmpValCmp = (this.AzureApiParams == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.AzureApiParams == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.AzureApiParams.CompareTo(rhs.AzureApiParams);
                if (0 != tmpCmp) { return tmpCmp; }
            }

            tmpValCmp = (this.AwsS3Params == null);
            tmpCmp = tmpValCmp.CompareTo(rhs.AwsS3Params == null);
            if (0 != tmpCmp) { return tmpCmp; }
            if (!tmpValCmp)
            {
                tmpCmp = this.AwsS3Params.CompareTo(rhs.AwsS3Params);
                if (0 != tmpCmp) { return tmpCmp; }
            }
            return 0;
        }

        /// <summary>
        /// Because of the exact-type check, a V4 instance and a V5 instance are never equal, even
        /// when their slots match.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false; 
            }
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Sums the slot hashes with null as 0, wrapping on overflow in unchecked context; an
        /// instance with every slot null hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            result += (this.LocalParams == null) ? 0 : this.LocalParams.GetHashCode();
            result += (this.SmbParams == null) ? 0 : this.SmbParams.GetHashCode();
            result += (this.NfsParams == null) ? 0 : this.NfsParams.GetHashCode();
            result += (this.CatalystParams == null) ? 0 : this.CatalystParams.GetHashCode();
            result += (this.AzureApiParams == null) ? 0 : this.AzureApiParams.GetHashCode();
            result += (this.AwsS3Params == null) ? 0 : this.AwsS3Params.GetHashCode();

            return result;
        }

        /// <summary>
        /// Same diagnostic layout as the V4 class, with the fifth slot rendered by the V2 Azure
        /// type's ToString.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("LocalParams=");
            if (this.LocalParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.LocalParams.ToString());
            }
            sb.Append(" ");

            sb.Append("SmbParams=");
            if (this.SmbParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.SmbParams.ToString());
            }
            sb.Append(" ");

            sb.Append("NfsParams=");
            if (this.NfsParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.NfsParams.ToString());
            }
            sb.Append(" ");

            sb.Append("CatalystParams=");
            if (this.CatalystParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.CatalystParams.ToString());
            }
            sb.Append(" ");

            sb.Append("AzureApiParams=");
            if (this.AzureApiParams == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.AzureApiParams.ToString());
            }
            sb.Append(" ");

            sb.Append("AwsS3Params=");
            if (this.AwsS3Params == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(this.AwsS3Params.ToString());
            }
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Draws one number per slot in declaration order, before that slot's nested SetRandom
        /// draws, so slot decisions and nested fills interleave in a single sequence.
        /// </summary>
        public override void SetRandom(System.Random rand)
        {
            bool random_bool;

            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.LocalParams = new DssLocalRepositoryParamsV3_SR();
               this.LocalParams.SetRandom(rand);
            }
            else
            {
               this.LocalParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.SmbParams = new DssSmbRepositoryParamsV3_SR();
               this.SmbParams.SetRandom(rand);
            }
            else
            {
               this.SmbParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.NfsParams = new DssNfsRepositoryParamsV3_SR();
               this.NfsParams.SetRandom(rand);
            }
            else
            {
               this.NfsParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.CatalystParams = new DssCatalystRepositoryParamsV3_SR();
               this.CatalystParams.SetRandom(rand);
            }
            else
            {
               this.CatalystParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.AzureApiParams = new DssAzureApiRepositoryParamsV2_SR();
               this.AzureApiParams.SetRandom(rand);
            }
            else
            {
               // An even draw clears the slot even if an earlier call had filled it.
               this.AzureApiParams = null;
            }
            random_bool = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (random_bool)
            {
               this.AwsS3Params = new DssAwsS3RepositoryParams_SR();
               this.AwsS3Params.SetRandom(rand);
            }
            else
            {
               this.AwsS3Params = null;
            }
        }
    }

    /// <summary>
    /// A request holding a repository id, a repository type and a V4 parameter set. Unlike the
    /// slots inside the parameter set, RepositoryParams has no presence flag and is always written
    /// as a full container.
    /// </summary>
    public class DssOpenRepositoryV4Req_SR : BaseSerializable
    {

        public UInt64 RepositoryId { get; protected set; }
        public DssRepositoryType_SR RepositoryType { get; protected set; }
        /// <summary>
        /// Serialize, CompareTo, GetHashCode, ToString and SetRandom use this without a null check,
        /// so it must be non-null before any of them runs.
        /// </summary>
        public DssRepositoryParamsV4_SR RepositoryParams { get; protected set; }

        /// <summary>
        /// Starts with id 0, the DSS_REPTYPE_FIRST_INVALID type and an empty parameter set. A
        /// default instance therefore serializes as
        /// '&lt;&lt;0&gt;&lt;T&gt;&lt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;&gt;',
        /// where T is the hex of that member's integer value.
        /// </summary>
        public DssOpenRepositoryV4Req_SR()
        {
            this.RepositoryId = 0;
            this.RepositoryType = DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID;
            this.RepositoryParams = new DssRepositoryParamsV4_SR();
        }

        /// <summary>
        /// No argument is checked; repositoryParams must be non-null, because the other members
        /// rely on it.
        /// </summary>
        public DssOpenRepositoryV4Req_SR(UInt64 repositoryId,
                                       DssRepositoryType_SR repositoryType,
                                       DssRepositoryParamsV4_SR repositoryParams)
        {
            this.RepositoryId = repositoryId;
            this.RepositoryType = repositoryType;
            this.RepositoryParams = repositoryParams;
        }

        /// <summary>
        /// Writes '&lt;', the id as an unpadded uppercase hex token, the type's integer value as a
        /// hex token, the parameter container, then '&gt;'. For id 4096 the id token is
        /// '&lt;1000&gt;'. A negative type value would be formatted as its 32-bit two's complement,
        /// for example -1 as FFFFFFFF.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");

            // serialize RepositoryId field

            s.Write(String.Format("<{0:X}>", this.RepositoryId));

            // serialize RepositoryType field

            s.Write(String.Format("<{0:X}>", (int)this.RepositoryType));

            // serialize RepositoryParams field

            this.RepositoryParams.Serialize(s);

            // This follows the parameter container's own '>', so a complete request ends in '>>'.
            s.Write(">");
        }

        /// <summary>
        /// Reads id, type and parameters in the order Serialize wrote them, setting each property
        /// as soon as its token is parsed. If a later step throws, the earlier properties already
        /// hold their new values.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buf = new char[2];

            // If we see a container end character, return false without deserializing the container

            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                return false;
            }

            // Check for container start character

            if (buf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Deserialize all fields

            // Deserialize RepositoryId
            UInt64 RepositoryIdTmp;
            // Reads the id token that Serialize wrote in hex, passing '*' as the end-character
            // argument.
            BaseSerializable.DeserializeUlong(s, '*', out RepositoryIdTmp);
            this.RepositoryId = RepositoryIdTmp;

            // Deserialize RepositoryType
            DssRepositoryType_SR RepositoryTypeTmp = DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID;
            // The type token is read after the id and before the parameter container, matching the
            // order Serialize uses.
            BaseSerializable.DeserializeEnum<DssRepositoryType_SR>(s, '*', out RepositoryTypeTmp);
            this.RepositoryType = RepositoryTypeTmp;

            // Deserialize RepositoryParams
            DssRepositoryParamsV4_SR RepositoryParamsTmp = new DssRepositoryParamsV4_SR();
            // A fresh parameter object is built each time, so all its slots start null and a 0
            // flag in the stream leaves that slot null.
            RepositoryParamsTmp.Deserialize(s, '*');
            this.RepositoryParams = RepositoryParamsTmp;

            // check for container end character
            s.Read(buf, 0, 1);
            // If the stream has ended, buf[0] still holds the opening '<', so truncation throws
            // instead of returning true.
            if (buf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Top-level wrapper: a stream that begins with '*' is reported as FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Compares RepositoryId first, then RepositoryType by its underlying value, then the
        /// parameter set's own ordering; the first nonzero result wins. For example, ids 5 and 9
        /// give -1 without looking at the type.
        /// </summary>
        public override int CompareTo(object o)
        {
            /* Internal temp variables used for comparisons. */
            int tmpCmp;

            // A null o or an o of another type throws here or on the next line; Equals checks for
            // both first.
            DssOpenRepositoryV4Req_SR rhs = (DssOpenRepositoryV4Req_SR)o;

            tmpCmp = this.RepositoryId.CompareTo(rhs.RepositoryId);
            if (0 != tmpCmp) { return tmpCmp; }

            tmpCmp = this.RepositoryType.CompareTo(rhs.RepositoryType);
            if (0 != tmpCmp) { return tmpCmp; }

            tmpCmp = this.RepositoryParams.CompareTo(rhs.RepositoryParams);
            if (0 != tmpCmp) { return tmpCmp; }

            return 0;
        }

        /// <summary>
        /// Equal only when the runtime type matches exactly and all three fields compare equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false; 
            }
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Sums the three component hashes. UInt64.GetHashCode folds the 64-bit id into an int, and
        /// the sum wraps on overflow in unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            result += this.RepositoryId.GetHashCode();
            result += this.RepositoryType.GetHashCode();
            result += this.RepositoryParams.GetHashCode();

            return result;
        }

        /// <summary>
        /// Diagnostic text that shows the id in decimal, unlike the hex wire token: id 4096 appears
        /// as RepositoryId=4096, while Serialize writes &lt;1000&gt;. The type appears as its enum
        /// name, or as a number when the value has no name.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("RepositoryId=");
            sb.Append(this.RepositoryId.ToString());
            sb.Append(" ");

            sb.Append("RepositoryType=");
            sb.Append(this.RepositoryType.ToString());
            sb.Append(" ");

            sb.Append("RepositoryParams=");
            sb.Append(this.RepositoryParams.ToString());
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Fills the id from the shared NextUInt64 helper and the type from Next(0, 100), which is
        /// 0 through 99 cast to the enum, so the value need not match a named member. The existing
        /// parameter object is refilled in place rather than replaced.
        /// </summary>
        public override void SetRandom(System.Random rand)
        {
            this.RepositoryId = BaseSerializable.NextUInt64(rand);
            this.RepositoryType = (DssRepositoryType_SR)rand.Next(0, 100);
            this.RepositoryParams.SetRandom(rand);
        }
    }

    /// <summary>
    /// Same id, type and framing as the V4 request. Only RepositoryParams is a
    /// DssRepositoryParamsV5_SR, so the two requests differ on the wire only inside the fifth
    /// parameter slot.
    /// </summary>
    public class DssOpenRepositoryV5Req_SR : BaseSerializable
    {

        public UInt64 RepositoryId { get; protected set; }
        public DssRepositoryType_SR RepositoryType { get; protected set; }
        /// <summary>
        /// Must be non-null for Serialize, CompareTo, GetHashCode, ToString and SetRandom, none of
        /// which check it.
        /// </summary>
        public DssRepositoryParamsV5_SR RepositoryParams { get; protected set; }

        /// <summary>
        /// The default parameter set is an empty V5 container, so a default instance can be
        /// serialized without further setup.
        /// </summary>
        public DssOpenRepositoryV5Req_SR()
        {
            this.RepositoryId = 0;
            this.RepositoryType = DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID;
            this.RepositoryParams = new DssRepositoryParamsV5_SR();
        }

        public DssOpenRepositoryV5Req_SR(UInt64 repositoryId,
                                       DssRepositoryType_SR repositoryType,
                                       DssRepositoryParamsV5_SR repositoryParams)
        {
            this.RepositoryId = repositoryId;
            this.RepositoryType = repositoryType;
            this.RepositoryParams = repositoryParams;
        }

        /// <summary>
        /// Writes the same token sequence as the V4 request: '&lt;', hex id, hex type value, the
        /// nested container, '&gt;'.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");

            // serialize RepositoryId field

            s.Write(String.Format("<{0:X}>", this.RepositoryId));

            // serialize RepositoryType field

            s.Write(String.Format("<{0:X}>", (int)this.RepositoryType));

            // serialize RepositoryParams field

            this.RepositoryParams.Serialize(s);

            s.Write(">");
        }

        /// <summary>
        /// Field order here must match Serialize exactly: id, then type, then parameters.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buf = new char[2];

            // If we see a container end character, return false without deserializing the container

            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                return false;
            }

            // Check for container start character

            if (buf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Deserialize all fields

            // Deserialize RepositoryId
            UInt64 RepositoryIdTmp;
            BaseSerializable.DeserializeUlong(s, '*', out RepositoryIdTmp);
            this.RepositoryId = RepositoryIdTmp;

            // Deserialize RepositoryType
            DssRepositoryType_SR RepositoryTypeTmp = DssRepositoryType_SR.DSS_REPTYPE_FIRST_INVALID;
            BaseSerializable.DeserializeEnum<DssRepositoryType_SR>(s, '*', out RepositoryTypeTmp);
            this.RepositoryType = RepositoryTypeTmp;

            // Deserialize RepositoryParams
            DssRepositoryParamsV5_SR RepositoryParamsTmp = new DssRepositoryParamsV5_SR();
            // Parsing into a freshly built V5 container keeps a slot null whenever its flag reads
            // 0.
            RepositoryParamsTmp.Deserialize(s, '*');
            this.RepositoryParams = RepositoryParamsTmp;

            // check for container end character
            s.Read(buf, 0, 1);
            // buf[0] still holds '<' after an early end of stream, so a missing '>' always raises
            // this exception.
            if (buf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Turns a false return, meaning a leading '*', into a FormatException for top-level
        /// callers.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by id, then by type value, then by the V5 parameter set, stopping at the first
        /// difference.
        /// </summary>
        public override int CompareTo(object o)
        {
            /* Internal temp variables used for comparisons. */
            int tmpCmp;

            // o must be a non-null DssOpenRepositoryV5Req_SR; a V4 request throws
            // InvalidCastException here.
            DssOpenRepositoryV5Req_SR rhs = (DssOpenRepositoryV5Req_SR)o;

            tmpCmp = this.RepositoryId.CompareTo(rhs.RepositoryId);
            if (0 != tmpCmp) { return tmpCmp; }

            tmpCmp = this.RepositoryType.CompareTo(rhs.RepositoryType);
            if (0 != tmpCmp) { return tmpCmp; }

            tmpCmp = this.RepositoryParams.CompareTo(rhs.RepositoryParams);
            if (0 != tmpCmp) { return tmpCmp; }

            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false; 
            }
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds the id, type and parameter hashes, wrapping on overflow in unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            result += this.RepositoryId.GetHashCode();
            result += this.RepositoryType.GetHashCode();
            result += this.RepositoryParams.GetHashCode();

            return result;
        }

        /// <summary>
        /// Human-readable form with a decimal id and the type name, ending in a space before
        /// '&gt;'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("RepositoryId=");
            sb.Append(this.RepositoryId.ToString());
            sb.Append(" ");

            sb.Append("RepositoryType=");
            sb.Append(this.RepositoryType.ToString());
            sb.Append(" ");

            sb.Append("RepositoryParams=");
            sb.Append(this.RepositoryParams.ToString());
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Each call draws the id, then the type, then the nested slot decisions, in that order.
        /// </summary>
        public override void SetRandom(System.Random rand)
        {
            this.RepositoryId = BaseSerializable.NextUInt64(rand);
            this.RepositoryType = (DssRepositoryType_SR)rand.Next(0, 100);
            this.RepositoryParams.SetRandom(rand);
        }
    }

    /// <summary>
    /// Carries only a repository id. Its wire form is that id as one hex token inside a container;
    /// for example, id 26 serializes as '&lt;&lt;1A&gt;&gt;'.
    /// </summary>
    public class DssCloseRepositoryReq_SR : BaseSerializable
    {

        public UInt64 RepositoryId { get; protected set; }

        /// <summary>
        /// A default instance has id 0 and serializes as '&lt;&lt;0&gt;&gt;'.
        /// </summary>
        public DssCloseRepositoryReq_SR()
        {
            this.RepositoryId = 0;
        }

        public DssCloseRepositoryReq_SR(UInt64 repositoryId)
        {
            this.RepositoryId = repositoryId;
        }

        /// <summary>
        /// The id is written with {0:X}, so it has no leading zeros and uses uppercase hex digits.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");

            // serialize RepositoryId field

            s.Write(String.Format("<{0:X}>", this.RepositoryId));

            s.Write(">");
        }

        /// <summary>
        /// Expects '&lt;', one id token and '&gt;'; any other first or last character throws,
        /// except a leading containerEndChar, which returns false.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buf = new char[2];

            // If we see a container end character, return false without deserializing the container

            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                return false;
            }

            // Check for container start character

            if (buf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Deserialize all fields

            // Deserialize RepositoryId
            UInt64 RepositoryIdTmp;
            // Parses the hex id token, passing '*' as the end-character argument.
            BaseSerializable.DeserializeUlong(s, '*', out RepositoryIdTmp);
            this.RepositoryId = RepositoryIdTmp;

            // check for container end character
            s.Read(buf, 0, 1);
            // buf[0] still holds the opening '<' if the stream ended, so truncation throws here.
            if (buf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Top-level wrapper that rejects a stream beginning with '*' with a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Ordering and equality depend on the id alone; o must be a non-null
        /// DssCloseRepositoryReq_SR, or the cast or member access throws.
        /// </summary>
        public override int CompareTo(object o)
        {
            /* Internal temp variables used for comparisons. */
            int tmpCmp;

            DssCloseRepositoryReq_SR rhs = (DssCloseRepositoryReq_SR)o;

            tmpCmp = this.RepositoryId.CompareTo(rhs.RepositoryId);
            if (0 != tmpCmp) { return tmpCmp; }

            return 0;
        }

        /// <summary>
        /// The exact-type check keeps instances of other types, including subclasses, from
        /// comparing equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false; 
            }
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// The hash is just the id's UInt64 hash, so equal ids always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            result += this.RepositoryId.GetHashCode();

            return result;
        }

        /// <summary>
        /// Shows the id in decimal: id 26 gives '&lt;RepositoryId=26 &gt;'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("RepositoryId=");
            sb.Append(this.RepositoryId.ToString());
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Takes the id from the shared NextUInt64 helper, so the full 64-bit range comes from that
        /// helper's draws.
        /// </summary>
        public override void SetRandom(System.Random rand)
        {
            this.RepositoryId = BaseSerializable.NextUInt64(rand);
        }
    }
}
