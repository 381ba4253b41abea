/*
 * Holds a service profile's backup settings as three values set only by the constructor or
 * deserialization, and compares instances by value over all three, with a matching hash and a log
 * string.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;

namespace Ixdavan.Zalrolin.Common.ServiceProfiles
{
    /// <summary>
    /// The backup settings of a service profile: how long restore points are kept, how often the
    /// backup runs and on which day.
    /// </summary>
    [DataContract, Serializable]
    public class ServiceProfileBackupInfo : IEquatable<ServiceProfileBackupInfo>
    {
        public ServiceProfileBackupInfo(ZcmRestorePointRangeType restorePointRange, ZcmSchedulePeriodType schedulePeriodType, DayOfWeek dayOfWeek)
        {
            RestorePointRange = restorePointRange;
            SchedulePeriodType = schedulePeriodType;
            DayOfWeek = dayOfWeek;
        }

        [DataMember]
        public ZcmRestorePointRangeType RestorePointRange { get; private set; }

        [DataMember]
        public ZcmSchedulePeriodType SchedulePeriodType { get; private set; }

        [DataMember]
        public DayOfWeek DayOfWeek { get; private set; }

        /// <summary>
        /// Equal only when all three values match; null, or a non-ServiceProfileBackupInfo object
        /// passed through Equals(object), gives false.
        /// </summary>
        public bool Equals(ServiceProfileBackupInfo other)
        {
            return other != null && RestorePointRange == other.RestorePointRange && SchedulePeriodType == other.SchedulePeriodType &&
                   DayOfWeek == other.DayOfWeek;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ServiceProfileBackupInfo);
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR, so this is range ^ (period * 31) ^ (day * 961);
            // with hashes 2 and 1 and DayOfWeek.Monday (1), that is 2 ^ 31 ^ 961 = 29 ^ 961 = 988.
            return RestorePointRange.GetHashCode() ^ SchedulePeriodType.GetHashCode() * 31 ^ DayOfWeek.GetHashCode() * 961;
        }

        public override string ToString()
        {
            return $"ServiceProfileBackupInfo: RestorePointRange={RestorePointRange} SchedulePeriodType={SchedulePeriodType} DayOfWeek={DayOfWeek}";
        }
    }
}
