/*
 * Holds a site's licence as an immutable data contract, with value equality over its type, VM
 * limit and expiry time.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.Licensing
{
    /// <summary>
    /// The licence a site holds, as data: its type, how many virtual machines it covers and when it
    /// expires.
    /// </summary>
    [DataContract, Serializable]
    public class License : IEquatable<License>
    {
        public License(string licenseType, int maxVms, DateTime expiryTime)
        {
            LicenseType = licenseType;
            MaxVms = maxVms;
            ExpiryTime = expiryTime;
        }

        [DataMember]
        public string LicenseType { get; private set; }

        [DataMember]
        public int MaxVms { get; private set; }

        [DataMember]
        public DateTime ExpiryTime { get; private set; }

        public bool Equals(License other)
        {
            // DateTime.Equals compares ticks only, so expiry times with the same ticks but
            // different DateTimeKind values count as equal.
            return other != null && EqualityUtil.SafeEquals(LicenseType, other.LicenseType) && MaxVms == other.MaxVms &&
                   ExpiryTime.Equals(other.ExpiryTime);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as License);
        }

        public override int GetHashCode()
        {
            // The three parts are XORed together. An int's hash is the int itself, so MaxVms
            // enters the result unchanged.
            return Utils.SafeGetHashCode(LicenseType) ^ MaxVms.GetHashCode() ^ ExpiryTime.GetHashCode();
        }

        public override string ToString()
        {
            // The u format specifier writes the date and time to the second, so sub-second
            // differences in ExpiryTime do not show.
            return $"License: LicenseType={LicenseType} MaxVms={MaxVms} ExpiryTime={ExpiryTime:u}";
        }
    }
}
