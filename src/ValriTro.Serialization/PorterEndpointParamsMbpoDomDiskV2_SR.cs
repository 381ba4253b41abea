/*
 * Holds a record with a 64-bit identifier, an optional nested BasePath, a required nested Path, an
 * optional UInt64 hint, a UInt64 limit and a required nested CompressionInfo, and converts it to
 * and from bracketed hex text. Optional members are written as a 0/1 flag followed by the value
 * only when the flag is 1, while required members are written directly. Deserialize reads the
 * fields in Serialize's exact order. CompareTo, which Equals reuses, walks the same order, and
 * SetRandom fills the required nested objects in place.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Path and CompressionInfo are serialized, compared, hashed and randomized with no null
    /// checks, so they must remain non-null.
    /// </summary>
    public class PorterEndpointParamsMbpoDomDiskV2_SR : BaseSerializable
    {
        public UInt64 DataPoolIdentifier { get; protected set; }
        public RepPath_SR BasePath { get; protected set; }
        public RepPath_SR Path { get; protected set; }
        public Nullable<UInt64> RecommendedPoolObjectSizeHintBytes { get; protected set; }
        public UInt64 MaxOpenRepositoryObjects { get; protected set; }
        public DssPorterCompressionInfo_SR CompressionInfo { get; protected set; }

        /// <summary>
        /// Creates Path and CompressionInfo as new objects because SetRandom fills them in place;
        /// BasePath starts null and the hint starts with no value.
        /// </summary>
        public PorterEndpointParamsMbpoDomDiskV2_SR()
        {
            DataPoolIdentifier = 0;
            BasePath = null;
            Path = new RepPath_SR();
            RecommendedPoolObjectSizeHintBytes = new Nullable<UInt64>();
            MaxOpenRepositoryObjects = 0;
            CompressionInfo = new DssPorterCompressionInfo_SR();
        }

        /// <summary>
        /// basePath may be null, but path and compressionInfo must be non-null for the other
        /// methods to work.
        /// </summary>
        public PorterEndpointParamsMbpoDomDiskV2_SR(UInt64 dataPoolIdentifier, RepPath_SR basePath, RepPath_SR path, Nullable<UInt64> recommendedPoolObjectSizeHintBytes, UInt64 maxOpenRepositoryObjects, DssPorterCompressionInfo_SR compressionInfo)
        {
            DataPoolIdentifier = dataPoolIdentifier;
            BasePath = basePath;
            Path = path;
            RecommendedPoolObjectSizeHintBytes = recommendedPoolObjectSizeHintBytes;
            MaxOpenRepositoryObjects = maxOpenRepositoryObjects;
            CompressionInfo = compressionInfo;
        }

        /// <summary>
        /// For example, identifier 255, no BasePath and a hint of 4096 give
        /// "&lt;&lt;FF&gt;&lt;0&gt;", then Path's text, then "&lt;1&gt;&lt;1000&gt;", the hex
        /// limit, CompressionInfo's text and a final '&gt;'.
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");
            s.Write($"<{DataPoolIdentifier:X}>");
            int baseBasePathHasValue = BasePath == null ? 0 : 1;
            s.Write($"<{baseBasePathHasValue:X}>");
            if (baseBasePathHasValue != 0)
            {
                BasePath.Serialize(s);
            }
            // Path has no presence flag, so the reader always expects its text at this position.
            Path.Serialize(s);
            int recommendedPoolObjectSizeHintBytesHasValue = !RecommendedPoolObjectSizeHintBytes.HasValue ? 0 : 1;
            s.Write($"<{recommendedPoolObjectSizeHintBytesHasValue:X}>");
            if (recommendedPoolObjectSizeHintBytesHasValue != 0)
            {
                // The flag check guarantees a value here, so formatting the nullable with X prints
                // the held number in hex.
                s.Write($"<{RecommendedPoolObjectSizeHintBytes:X}>");
            }
            s.Write($"<{MaxOpenRepositoryObjects:X}>");
            CompressionInfo.Serialize(s);
            s.Write(">");
        }

        /// <summary>
        /// Returns false on a leading containerEndChar and throws on any other character except
        /// '&lt;'. It then replaces Path and CompressionInfo with newly read objects and assigns
        /// the optional members only when their flags are nonzero.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] tempArr = new char[2];
            s.Read(tempArr, 0, 1);
            if (tempArr[0] == containerEndChar)
            {
                return false;
            }
            if (tempArr[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }
            UInt64 dataPoolIdentifierTempVar = 0;
            DeserializeUlong(s, '*', out dataPoolIdentifierTempVar);
            DataPoolIdentifier = dataPoolIdentifierTempVar;
            int baseBasePathHasValue;
            DeserializeInt(s, '*', out baseBasePathHasValue);
            if (baseBasePathHasValue != 0)
            {
                BasePath = new RepPath_SR();
                RepPath_SR tempRepPath_SR = new RepPath_SR();
                tempRepPath_SR.Deserialize(s, '*');
                BasePath = tempRepPath_SR;
            }
            RepPath_SR tempRepPath_SR_1 = new RepPath_SR();
            tempRepPath_SR_1.Deserialize(s, '*');
            Path = tempRepPath_SR_1;
            int recommendedPoolObjectSizeHintBytesHasValue;
            DeserializeInt(s, '*', out recommendedPoolObjectSizeHintBytesHasValue);
            // A zero flag leaves the hint unassigned, which is no value on a fresh instance.
            if (recommendedPoolObjectSizeHintBytesHasValue != 0)
            {
                RecommendedPoolObjectSizeHintBytes = new Nullable<UInt64>(0);
                UInt64 tempUint64_1 = 0;
                DeserializeUlong(s, '*', out tempUint64_1);
                RecommendedPoolObjectSizeHintBytes = tempUint64_1;
            }
            UInt64 maxOpenRepositoryObjectsTempVar = 0;
            DeserializeUlong(s, '*', out maxOpenRepositoryObjectsTempVar);
            MaxOpenRepositoryObjects = maxOpenRepositoryObjectsTempVar;
            DssPorterCompressionInfo_SR tempDssPorterCompressionInfo_SR = new DssPorterCompressionInfo_SR();
            tempDssPorterCompressionInfo_SR.Deserialize(s, '*');
            CompressionInfo = tempDssPorterCompressionInfo_SR;
            // The closing '>' must follow CompressionInfo's text; otherwise FormatException is
            // thrown.
            s.Read(tempArr, 0, 1);
            if (tempArr[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Passes '*' as the end character and reports a stream that starts with '*' as
        /// FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Compares in field order and returns at the first difference. The locals named
        /// ...HasValue hold true when the hint is missing, so, as with BasePath, a present hint
        /// sorts before a missing one.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int ret;
            PorterEndpointParamsMbpoDomDiskV2_SR other = (PorterEndpointParamsMbpoDomDiskV2_SR)o;
            ret = DataPoolIdentifier.CompareTo(other.DataPoolIdentifier);
            if (ret != 0) return ret;
            bool thisBasePathIsNull = (BasePath == null);
            bool otherBasePathIsNull = (other.BasePath == null);
            int compBasePath = thisBasePathIsNull.CompareTo(otherBasePathIsNull);
            if (compBasePath != 0) return compBasePath;
            if (!thisBasePathIsNull)
            {
                ret = BasePath.CompareTo(other.BasePath);
                if (ret != 0) return ret;
            }
            ret = Path.CompareTo(other.Path);
            if (ret != 0) return ret;
            bool thisRecommendedPoolObjectSizeHintBytesHasValue = !RecommendedPoolObjectSizeHintBytes.HasValue;
            bool otherRecommendedPoolObjectSizeHintBytesHasValue = !other.RecommendedPoolObjectSizeHintBytes.HasValue;
            int compRecommendedPoolObjectSizeHintBytes = thisRecommendedPoolObjectSizeHintBytesHasValue.CompareTo(otherRecommendedPoolObjectSizeHintBytesHasValue);
            if (compRecommendedPoolObjectSizeHintBytes != 0) return compRecommendedPoolObjectSizeHintBytes;
            if (!thisRecommendedPoolObjectSizeHintBytesHasValue)
            {
                // This runs only when both flags are equal and this side has a value, so both
                // .Value reads succeed.
                ret = RecommendedPoolObjectSizeHintBytes.Value.CompareTo(other.RecommendedPoolObjectSizeHintBytes.Value);
                if (ret != 0) return ret;
            }
            ret = MaxOpenRepositoryObjects.CompareTo(other.MaxOpenRepositoryObjects);
            if (ret != 0) return ret;
            ret = CompressionInfo.CompareTo(other.CompressionInfo);
            if (ret != 0) return ret;
            return 0;
        }

        /// <summary>
        /// An exact runtime-type match is required before CompareTo decides equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// Sums the member hashes. Nullable.GetHashCode returns 0 when there is no value, the same
        /// 0 used for a null BasePath.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += DataPoolIdentifier.GetHashCode();
            ret += BasePath == null ? 0 : BasePath.GetHashCode();
            ret += Path.GetHashCode();
            ret += RecommendedPoolObjectSizeHintBytes.GetHashCode();
            ret += MaxOpenRepositoryObjects.GetHashCode();
            ret += CompressionInfo.GetHashCode();
            return ret;
        }

        /// <summary>
        /// An absent BasePath or hint prints as NA, and numbers print in decimal here, unlike the
        /// hex used by Serialize.
        /// </summary>
        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("DataPoolIdentifier=");
            ret.Append(DataPoolIdentifier.ToString());
            ret.Append(" ");
            ret.Append("BasePath=");
            if (BasePath == null)
            {
                ret.Append("NA");
            } else
            {
                ret.Append(BasePath.ToString());
            }
            ret.Append(" ");
            ret.Append("Path=");
            ret.Append(Path.ToString());
            ret.Append(" ");
            ret.Append("RecommendedPoolObjectSizeHintBytes=");
            if (!RecommendedPoolObjectSizeHintBytes.HasValue)
            {
                ret.Append("NA");
            } else
            {
                ret.Append(RecommendedPoolObjectSizeHintBytes.ToString());
            }
            ret.Append(" ");
            ret.Append("MaxOpenRepositoryObjects=");
            ret.Append(MaxOpenRepositoryObjects.ToString());
            ret.Append(" ");
            ret.Append("CompressionInfo=");
            ret.Append(CompressionInfo.ToString());
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }

        /// <summary>
        /// Path and CompressionInfo are randomized in place, so an instance built with null for
        /// either throws NullReferenceException here.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            DataPoolIdentifier = NextUInt64(rand);
            bool basePathHasValue = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (basePathHasValue)
            {
                BasePath = new RepPath_SR();
                BasePath.SetRandom(rand);
            } else
            {
                BasePath = null;
            }
            Path.SetRandom(rand);
            // An odd draw gives the hint a random value and an even draw clears it.
            bool recommendedPoolObjectSizeHintBytesHasValue = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (recommendedPoolObjectSizeHintBytesHasValue)
            {
                RecommendedPoolObjectSizeHintBytes = new Nullable<UInt64>(0);
                RecommendedPoolObjectSizeHintBytes = NextUInt64(rand);
            } else
            {
                RecommendedPoolObjectSizeHintBytes = new Nullable<UInt64>();
            }
            MaxOpenRepositoryObjects = NextUInt64(rand);
            CompressionInfo.SetRandom(rand);
        }
    }
}
