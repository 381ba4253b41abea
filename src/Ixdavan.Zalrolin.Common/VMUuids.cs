namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// The two unique identifiers of a virtual machine: its BIOS UUID and its instance UUID.
    /// </summary>
    public class VMUuids
    {
        public VMUuids(string biosUuid, string instanceUuid)
        {
            BiosUuid = biosUuid;
            InstanceUuid = instanceUuid;
        }

        public string BiosUuid { get; private set; }
        public string InstanceUuid { get; private set; }
    }
}
