/*
 * Holds a record made of a type tag and four optional nested parameter objects, with round-trip
 * text serialization, ordering, equality, hashing, display and random filling. The text layout is
 * '<', the hex tag, then one 0/1 flag per nested object, each followed by that object's text when
 * set, then '>'. Deserialize consumes tokens in exactly the order Serialize produces them.
 * CompareTo drives Equals, and SetRandom fills every member.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Its layout matches the five-member record above up to the fourth flag but has no fifth flag.
    /// When this class reads that record's text, it meets the '&lt;' of the fifth flag where it
    /// expects '&gt;' and throws.
    /// </summary>
    public class DssPorterEndpointParams_SR: BaseSerializable
    {
        /// <summary>
        /// Holds DSS_ENDPOINT_PARAMS_TYPE_FIRST_INVALID after the parameterless constructor until a
        /// value is read, randomized or passed in.
        /// </summary>
        public DssPorterEndpointParamsType_SR EndpointParamsType { get; protected set; }
        public PorterEndpointParamsView_SR ViewParams { get; protected set; }
        public PorterEndpointParamsDomDisk_SR DomDiskParams { get; protected set; }
        public PorterEndpointParamsVraRestore_SR RestoreParams { get; protected set; }
        public PorterEndpointParamsTest_SR TestParams { get; protected set; }

        /// <summary>
        /// The placeholder tag and four null members give Deserialize and SetRandom a known
        /// starting point.
        /// </summary>
        public DssPorterEndpointParams_SR()
        {
            EndpointParamsType = DssPorterEndpointParamsType_SR.DSS_ENDPOINT_PARAMS_TYPE_FIRST_INVALID;
            ViewParams = null;
            DomDiskParams = null;
            RestoreParams = null;
            TestParams = null;
        }

        /// <summary>
        /// Stores the arguments unchecked; a null nested argument is a valid absent member.
        /// </summary>
        public DssPorterEndpointParams_SR(DssPorterEndpointParamsType_SR endpointParamsType, PorterEndpointParamsView_SR viewParams, PorterEndpointParamsDomDisk_SR domDiskParams, PorterEndpointParamsVraRestore_SR restoreParams, PorterEndpointParamsTest_SR testParams)
        {
            EndpointParamsType = endpointParamsType;
            ViewParams = viewParams;
            DomDiskParams = domDiskParams;
            RestoreParams = restoreParams;
            TestParams = testParams;
        }

        /// <summary>
        /// Example output: tag 3 with no nested members gives
        /// "&lt;&lt;3&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;"; with DomDiskParams set, its
        /// text follows the second "&lt;1&gt;" flag.
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");
            // Casting to int writes the numeric enum value in hex, which DeserializeEnum reads
            // back at the matching position.
            s.Write($"<{(int)EndpointParamsType:X}>");
            // A flag is written for every member, present or not, so the token count before each
            // payload is fixed.
            int baseViewParamsHasValue = ViewParams == null ? 0 : 1;
            s.Write($"<{baseViewParamsHasValue:X}>");
            if (baseViewParamsHasValue != 0)
            {
                ViewParams.Serialize(s);
            }
            int baseDomDiskParamsHasValue = DomDiskParams == null ? 0 : 1;
            s.Write($"<{baseDomDiskParamsHasValue:X}>");
            if (baseDomDiskParamsHasValue != 0)
            {
                DomDiskParams.Serialize(s);
            }
            int baseRestoreParamsHasValue = RestoreParams == null ? 0 : 1;
            s.Write($"<{baseRestoreParamsHasValue:X}>");
            if (baseRestoreParamsHasValue != 0)
            {
                RestoreParams.Serialize(s);
            }
            int baseTestParamsHasValue = TestParams == null ? 0 : 1;
            s.Write($"<{baseTestParamsHasValue:X}>");
            if (baseTestParamsHasValue != 0)
            {
                TestParams.Serialize(s);
            }
            s.Write(">");
        }

        /// <summary>
        /// Consuming containerEndChar as the first character yields false instead of a record, so a
        /// sequence reader can stop there. A first character that is neither containerEndChar nor
        /// '&lt;' throws FormatException.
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
            DssPorterEndpointParamsType_SR endpointParamsTypeTempVar = DssPorterEndpointParamsType_SR.DSS_ENDPOINT_PARAMS_TYPE_FIRST_INVALID;
            DeserializeEnum<DssPorterEndpointParamsType_SR>(s, '*', out endpointParamsTypeTempVar);
            EndpointParamsType = endpointParamsTypeTempVar;
            int baseViewParamsHasValue;
            DeserializeInt(s, '*', out baseViewParamsHasValue);
            // With a zero flag no payload follows, and the member is not assigned, so a fresh
            // instance keeps null.
            if (baseViewParamsHasValue != 0)
            {
                ViewParams = new PorterEndpointParamsView_SR();
                PorterEndpointParamsView_SR tempPorterEndpointParamsView_SR = new PorterEndpointParamsView_SR();
                tempPorterEndpointParamsView_SR.Deserialize(s, '*');
                ViewParams = tempPorterEndpointParamsView_SR;
            }
            int baseDomDiskParamsHasValue;
            DeserializeInt(s, '*', out baseDomDiskParamsHasValue);
            if (baseDomDiskParamsHasValue != 0)
            {
                DomDiskParams = new PorterEndpointParamsDomDisk_SR();
                PorterEndpointParamsDomDisk_SR tempPorterEndpointParamsDomDisk_SR = new PorterEndpointParamsDomDisk_SR();
                tempPorterEndpointParamsDomDisk_SR.Deserialize(s, '*');
                DomDiskParams = tempPorterEndpointParamsDomDisk_SR;
            }
            int baseRestoreParamsHasValue;
            DeserializeInt(s, '*', out baseRestoreParamsHasValue);
            if (baseRestoreParamsHasValue != 0)
            {
                RestoreParams = new PorterEndpointParamsVraRestore_SR();
                PorterEndpointParamsVraRestore_SR tempPorterEndpointParamsVraRestore_SR = new PorterEndpointParamsVraRestore_SR();
                tempPorterEndpointParamsVraRestore_SR.Deserialize(s, '*');
                RestoreParams = tempPorterEndpointParamsVraRestore_SR;
            }
            int baseTestParamsHasValue;
            DeserializeInt(s, '*', out baseTestParamsHasValue);
            if (baseTestParamsHasValue != 0)
            {
                TestParams = new PorterEndpointParamsTest_SR();
                PorterEndpointParamsTest_SR tempPorterEndpointParamsTest_SR = new PorterEndpointParamsTest_SR();
                tempPorterEndpointParamsTest_SR.Deserialize(s, '*');
                TestParams = tempPorterEndpointParamsTest_SR;
            }
            // Checks that the closing '>' written by Serialize follows the last member; otherwise
            // it throws FormatException.
            s.Read(tempArr, 0, 1);
            if (tempArr[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Uses '*' as the end character; a stream starting with '*' makes the inner call return
        /// false, which this method reports as FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Lexicographic comparison: the tag, then ViewParams, DomDiskParams, RestoreParams and
        /// TestParams in turn. For each member the null flags are compared first, and the member's
        /// own CompareTo runs only when both sides are present.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int ret;
            // A non-matching type throws InvalidCastException here; a null argument throws
            // NullReferenceException when the next line reads its tag.
            DssPorterEndpointParams_SR other = (DssPorterEndpointParams_SR)o;
            ret = EndpointParamsType.CompareTo(other.EndpointParamsType);
            if(ret != 0) return ret;
            bool thisViewParamsIsNull = (ViewParams == null);
            bool otherViewParamsIsNull = (other.ViewParams == null);
            // false sorts below true. If this side is null and the other is not,
            // true.CompareTo(false) = 1, so the missing member places this instance after the
            // other.
            int compViewParams = thisViewParamsIsNull.CompareTo(otherViewParamsIsNull);
            if (compViewParams != 0) return compViewParams;
            if (!thisViewParamsIsNull)
            {
                ret = ViewParams.CompareTo(other.ViewParams);
                if (ret != 0) return ret;
            }
            bool thisDomDiskParamsIsNull = (DomDiskParams == null);
            bool otherDomDiskParamsIsNull = (other.DomDiskParams == null);
            int compDomDiskParams = thisDomDiskParamsIsNull.CompareTo(otherDomDiskParamsIsNull);
            if (compDomDiskParams != 0) return compDomDiskParams;
            if (!thisDomDiskParamsIsNull)
            {
                ret = DomDiskParams.CompareTo(other.DomDiskParams);
                if (ret != 0) return ret;
            }
            bool thisRestoreParamsIsNull = (RestoreParams == null);
            bool otherRestoreParamsIsNull = (other.RestoreParams == null);
            int compRestoreParams = thisRestoreParamsIsNull.CompareTo(otherRestoreParamsIsNull);
            if (compRestoreParams != 0) return compRestoreParams;
            if (!thisRestoreParamsIsNull)
            {
                ret = RestoreParams.CompareTo(other.RestoreParams);
                if (ret != 0) return ret;
            }
            bool thisTestParamsIsNull = (TestParams == null);
            bool otherTestParamsIsNull = (other.TestParams == null);
            int compTestParams = thisTestParamsIsNull.CompareTo(otherTestParamsIsNull);
            if (compTestParams != 0) return compTestParams;
            if (!thisTestParamsIsNull)
            {
                ret = TestParams.CompareTo(other.TestParams);
                if (ret != 0) return ret;
            }
            return 0;
        }

        /// <summary>
        /// Equality needs the identical runtime type and a CompareTo result of 0, so the two
        /// methods agree on which records are equal.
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
        /// A null member adds 0. Because the member hashes are summed, their order does not affect
        /// the result.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += EndpointParamsType.GetHashCode();
            ret += ViewParams == null ? 0 : ViewParams.GetHashCode();
            ret += DomDiskParams == null ? 0 : DomDiskParams.GetHashCode();
            ret += RestoreParams == null ? 0 : RestoreParams.GetHashCode();
            ret += TestParams == null ? 0 : TestParams.GetHashCode();
            return ret;
        }

        /// <summary>
        /// Null members print as NA, and every field is followed by a space, so the text ends with
        /// " &gt;".
        /// </summary>
        public override String ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("EndpointParamsType=");
            ret.Append(EndpointParamsType.ToString());
            ret.Append(" ");
            ret.Append("ViewParams=");
            if (ViewParams == null)
            {
                ret.Append("NA");
            } else
            {
                ret.Append(ViewParams.ToString());
            }
            ret.Append(" ");
            ret.Append("DomDiskParams=");
            if (DomDiskParams == null)
            {
                ret.Append("NA");
            } else
            {
                ret.Append(DomDiskParams.ToString());
            }
            ret.Append(" ");
            ret.Append("RestoreParams=");
            if (RestoreParams == null)
            {
                ret.Append("NA");
            } else
            {
                ret.Append(RestoreParams.ToString());
            }
            ret.Append(" ");
            ret.Append("TestParams=");
            if (TestParams == null)
            {
                ret.Append("NA");
            } else
            {
                ret.Append(TestParams.ToString());
            }
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }

        /// <summary>
        /// Draws in a fixed order: the tag, then a flag for each member, each followed by that
        /// member's own draws when the flag is set. Reordering the steps changes the values a given
        /// seed produces.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // The tag comes from 0 to 99, cast to the enum without mapping to named members.
            EndpointParamsType = (DssPorterEndpointParamsType_SR)rand.Next(0, 100);
            // An odd draw from Next(0, Int32.MaxValue) sets the member and an even draw clears it,
            // giving roughly even odds.
            bool viewParamsHasValue = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (viewParamsHasValue)
            {
                ViewParams = new PorterEndpointParamsView_SR();
                ViewParams.SetRandom(rand);
            } else
            {
                ViewParams = null;
            }
            bool domDiskParamsHasValue = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (domDiskParamsHasValue)
            {
                DomDiskParams = new PorterEndpointParamsDomDisk_SR();
                DomDiskParams.SetRandom(rand);
            } else
            {
                DomDiskParams = null;
            }
            bool restoreParamsHasValue = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (restoreParamsHasValue)
            {
                RestoreParams = new PorterEndpointParamsVraRestore_SR();
                RestoreParams.SetRandom(rand);
            } else
            {
                RestoreParams = null;
            }
            bool testParamsHasValue = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (testParamsHasValue)
            {
                TestParams = new PorterEndpointParamsTest_SR();
                TestParams.SetRandom(rand);
            } else
            {
                TestParams = null;
            }
        }
    }
}
