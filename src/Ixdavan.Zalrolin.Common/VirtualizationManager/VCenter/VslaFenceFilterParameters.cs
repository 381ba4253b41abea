namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A network filter set on a VM NIC through its extra configuration: the filter slot, its name
    /// and its two parameters.
    /// </summary>
    public class VslaFenceFilterParameters
    {
        public int FilterIndex { get; set; }
        public string Name { get; set; }
        public string Param0 { get; set; }
        public string Param1 { get; set; }
    }
}
