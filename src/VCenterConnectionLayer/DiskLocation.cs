/*
 * Value holder for a disk's SCSI number, unit number and controller key, which are set only in the
 * constructor and printed by ToString.
 */
using System;

namespace VCenterConnectionLayer
{
    public class DiskLocation
    {
        public DiskLocation(Int32 scsiNumber, Int32 unitNumber, Int32 controllerKey)
        {
            ScsiNumber = scsiNumber;
            UnitNumber = unitNumber;
            ControllerKey = controllerKey;
        }

        public Int32 ScsiNumber { get; private set; }
        public Int32 UnitNumber { get; private set; }
        public Int32 ControllerKey { get; private set; }

        public override string ToString()
        {
            // Prints the unit number first, then the controller key, then the SCSI number, which
            // is not the constructor's order.
            return string.Format("UnitNumber = {0}, ControllerKey = {1} ScsiNumber = {2}",
                UnitNumber,
                ControllerKey,
                ScsiNumber);
        }
    }
}
