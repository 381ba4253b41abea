using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Where a disk sits on its virtual machine: controller and unit number. Equal values locate
    /// the same disk, so it serves as a dictionary key.
    /// </summary>
    [DataContract, Serializable]
    public class DiskLocationParams : IEquatable<DiskLocationParams>
    {
        public DiskLocationParams(uint controller, uint unitNumber)
        {
            Controller = controller;
            UnitNumber = unitNumber;
        }

        [DataMember]
        public uint Controller { get; private set; }

        [DataMember]
        public uint UnitNumber { get; private set; }

        public bool Equals(DiskLocationParams other)
        {
            return other != null && Controller == other.Controller && UnitNumber == other.UnitNumber;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DiskLocationParams);
        }

        public override int GetHashCode()
        {
            return unchecked((int)(Controller * 397) ^ (int)UnitNumber);
        }

        public override string ToString()
        {
            return $"[DiskLocation {Controller}:{UnitNumber}]";
        }
    }
}
