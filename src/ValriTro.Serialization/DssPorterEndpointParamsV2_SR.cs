/*
 * Holds a record made of a type tag and five optional nested parameter objects, and converts it to
 * and from a bracketed hexadecimal text form. Serialize writes the tag and then, for each nested
 * object, a 0/1 presence flag followed by that object's own text when the flag is 1. Deserialize
 * reads the same tokens back in the same order, so the two methods must always change together.
 * CompareTo defines a field-by-field ordering that Equals reuses, GetHashCode sums the member
 * hashes, ToString gives a readable dump, and SetRandom fills every member from a Random.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Any of the five nested members may be null; a null member is written as a 0 flag with no
    /// payload.
    /// </summary>
    public class DssPorterEndpointParamsV2_SR: BaseSerializable
    {
        /// <summary>
        /// The parameterless constructor sets this to DSS_ENDPOINT_PARAMS_TYPE_FIRST_INVALID, and
        /// it keeps that value until Deserialize, SetRandom or the other constructor supplies one.
        /// </summary>
        public DssPorterEndpointParamsType_SR EndpointParamsType { get; protected set; }
        public PorterEndpointParamsView_SR ViewParams { get; protected set; }
        public PorterEndpointParamsDomDisk_SR DomDiskParams { get; protected set; }
        public PorterEndpointParamsVraRestore_SR RestoreParams { get; protected set; }
        public PorterEndpointParamsTest_SR TestParams { get; protected set; }
        public PorterEndpointParamsMbpoDomDisk_SR DomDiskMbpoParams { get; protected set; }

        /// <summary>
        /// Gives the state Deserialize starts from: the placeholder tag and all five nested members
        /// null.
        /// </summary>
        public DssPorterEndpointParamsV2_SR()
        {
            EndpointParamsType = DssPorterEndpointParamsType_SR.DSS_ENDPOINT_PARAMS_TYPE_FIRST_INVALID;
            ViewParams = null;
            DomDiskParams = null;
            RestoreParams = null;
            TestParams = null;
            DomDiskMbpoParams = null;
        }

        /// <summary>
        /// Assigns the arguments as given, with no checks; a null nested argument is later
        /// serialized as an absent member.
        /// </summary>
        public DssPorterEndpointParamsV2_SR(DssPorterEndpointParamsType_SR endpointParamsType, PorterEndpointParamsView_SR viewParams, PorterEndpointParamsDomDisk_SR domDiskParams, PorterEndpointParamsVraRestore_SR restoreParams, PorterEndpointParamsTest_SR testParams, PorterEndpointParamsMbpoDomDisk_SR domDiskMbpoParams)
        {
            EndpointParamsType = endpointParamsType;
            ViewParams = viewParams;
            DomDiskParams = domDiskParams;
            RestoreParams = restoreParams;
            TestParams = testParams;
            DomDiskMbpoParams = domDiskMbpoParams;
        }

        /// <summary>
        /// Writes '&lt;', the tag in hex inside its own angle brackets, five flag tokens each
        /// followed by the nested text when set, then '&gt;'. For example, tag 10 with only
        /// ViewParams set gives "&lt;&lt;A&gt;&lt;1&gt;", then ViewParams' own text, then
        /// "&lt;0&gt;&lt;0&gt;&lt;0&gt;&lt;0&gt;&gt;".
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");
            // The enum is cast to int before hex formatting, so the stream carries the number, not
            // the member name.
            s.Write($"<{(int)EndpointParamsType:X}>");
            // The flag is written even for a null member, so the reader always finds a token at
            // this position.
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
            int baseDomDiskMbpoParamsHasValue = DomDiskMbpoParams == null ? 0 : 1;
            s.Write($"<{baseDomDiskMbpoParamsHasValue:X}>");
            if (baseDomDiskMbpoParamsHasValue != 0)
            {
                DomDiskMbpoParams.Serialize(s);
            }
            s.Write(">");
        }

        /// <summary>
        /// Returns false, after consuming one character, when the first character equals
        /// containerEndChar; this lets a caller that reads a sequence detect where it ends. Any
        /// other first character except '&lt;' throws FormatException. The members are then read in
        /// exactly Serialize's order, and any change to that order misaligns every later token.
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
            // A zero flag skips the payload and leaves the member as it was, which is null on an
            // instance from the parameterless constructor.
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
            int baseDomDiskMbpoParamsHasValue;
            DeserializeInt(s, '*', out baseDomDiskMbpoParamsHasValue);
            if (baseDomDiskMbpoParamsHasValue != 0)
            {
                DomDiskMbpoParams = new PorterEndpointParamsMbpoDomDisk_SR();
                PorterEndpointParamsMbpoDomDisk_SR tempPorterEndpointParamsMbpoDomDisk_SR = new PorterEndpointParamsMbpoDomDisk_SR();
                tempPorterEndpointParamsMbpoDomDisk_SR.Deserialize(s, '*');
                DomDiskMbpoParams = tempPorterEndpointParamsMbpoDomDisk_SR;
            }
            // After the last member, the next character must be the '>' that Serialize wrote; any
            // other character throws FormatException.
            s.Read(tempArr, 0, 1);
            if (tempArr[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Top-level entry point: it passes '*' as the end character and turns a false result,
        /// meaning the stream began with '*', into a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by tag first and then by each optional member in declaration order, stopping at
        /// the first difference. A present member sorts before a missing one, and two present
        /// members are compared with their own CompareTo.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int ret;
            // The cast throws InvalidCastException for an argument of another type, and a null
            // argument fails with NullReferenceException on the next line.
            DssPorterEndpointParamsV2_SR other = (DssPorterEndpointParamsV2_SR)o;
            ret = EndpointParamsType.CompareTo(other.EndpointParamsType);
            if(ret != 0) return ret;
            bool thisViewParamsIsNull = (ViewParams == null);
            bool otherViewParamsIsNull = (other.ViewParams == null);
            // bool.CompareTo ranks false below true. With ViewParams set here and null on the
            // other side, the call is false.CompareTo(true) = -1, so this instance sorts first.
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
            bool thisDomDiskMbpoParamsIsNull = (DomDiskMbpoParams == null);
            bool otherDomDiskMbpoParamsIsNull = (other.DomDiskMbpoParams == null);
            int compDomDiskMbpoParams = thisDomDiskMbpoParamsIsNull.CompareTo(otherDomDiskMbpoParamsIsNull);
            if (compDomDiskMbpoParams != 0) return compDomDiskMbpoParams;
            if (!thisDomDiskMbpoParamsIsNull)
            {
                ret = DomDiskMbpoParams.CompareTo(other.DomDiskMbpoParams);
                if (ret != 0) return ret;
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a base instance; a CompareTo result of 0 then means equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// Adds the tag hash and the hash of each present member, with 0 for a null member.
        /// Addition ignores order, so two records whose member hashes are swapped get the same sum.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += EndpointParamsType.GetHashCode();
            ret += ViewParams == null ? 0 : ViewParams.GetHashCode();
            ret += DomDiskParams == null ? 0 : DomDiskParams.GetHashCode();
            ret += RestoreParams == null ? 0 : RestoreParams.GetHashCode();
            ret += TestParams == null ? 0 : TestParams.GetHashCode();
            ret += DomDiskMbpoParams == null ? 0 : DomDiskMbpoParams.GetHashCode();
            return ret;
        }

        /// <summary>
        /// Produces text such as "&lt;EndpointParamsType=… ViewParams=NA … DomDiskMbpoParams=NA
        /// &gt;" with NA for null members; unlike Serialize, the tag appears through the enum's
        /// ToString rather than as hex.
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
            ret.Append("DomDiskMbpoParams=");
            if (DomDiskMbpoParams == null)
            {
                ret.Append("NA");
            } else
            {
                ret.Append(DomDiskMbpoParams.ToString());
            }
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }

        /// <summary>
        /// Overwrites every member. With the same seed, the result repeats only if the draw order
        /// below is kept, because each nested SetRandom consumes draws between the presence coin
        /// flips.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // rand.Next(0, 100) yields a value from 0 to 99, which is cast straight to the enum
            // type.
            EndpointParamsType = (DssPorterEndpointParamsType_SR)rand.Next(0, 100);
            // Next(0, Int32.MaxValue) % 2 acts as a coin flip: an odd draw such as 7 creates and
            // fills the member, and an even draw such as 8 leaves it null.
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
            bool domDiskMbpoParamsHasValue = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (domDiskMbpoParamsHasValue)
            {
                DomDiskMbpoParams = new PorterEndpointParamsMbpoDomDisk_SR();
                DomDiskMbpoParams.SetRandom(rand);
            } else
            {
                DomDiskMbpoParams = null;
            }
        }
    }
}
