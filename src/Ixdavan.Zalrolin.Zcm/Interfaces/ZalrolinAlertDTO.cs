/*
 * Holds one site alert, with its id, level, description and start time, as a serializable data
 * contract compared by value over all four fields.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Common.Alerts;

namespace Ixdavan.Zalrolin.Zcm.Interfaces
{
    /// <summary>
    /// One alert as a site reports it to the console.
    /// </summary>
    [DataContract, Serializable]
    public class ZalrolinAlertDTO : IEquatable<ZalrolinAlertDTO>
    {
        /// <summary>
        /// StartTime is kept with whatever Kind the caller passed; nothing converts it to UTC or
        /// local time.
        /// </summary>
        public ZalrolinAlertDTO(string id, SystemStateAlertLevel alertLevel, string description, DateTime startTime)
        {
            Id = id;
            AlertLevel = alertLevel;
            Description = description;
            StartTime = startTime;
        }

        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public SystemStateAlertLevel AlertLevel { get; private set; }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public DateTime StartTime { get; private set; }

        public bool Equals(ZalrolinAlertDTO other)
        {
            // DateTime.Equals compares ticks only, so a UTC and a local StartTime with the same
            // ticks count as equal even though they name different instants.
            return other != null && EqualityUtil.SafeEquals(Id, other.Id) && AlertLevel.Equals(other.AlertLevel) && EqualityUtil.SafeEquals(Description, other.Description) && StartTime.Equals(other.StartTime);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ZalrolinAlertDTO);
        }

        public override int GetHashCode()
        {
            return Utils.SafeGetHashCode(Id) ^ AlertLevel.GetHashCode() ^ Utils.SafeGetHashCode(Description) ^ StartTime.GetHashCode();
        }

        public override string ToString()
        {
            // StartTime is formatted with the current culture, so the same alert can print
            // differently on machines with different settings.
            return $"ZalrolinAlertDTO: Id={Id} AlertLevel={AlertLevel} Description={Description} StartTime={StartTime}";
        }
    }
}
