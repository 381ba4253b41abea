namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Traffic shaping to set on a port group: when disabled the values are not applied.
    /// </summary>
    public class TrafficShapingPolicy
    {
        public bool Enabled { get; set; }
        public long AverageBandwithKbitsPerSec { get; set; }
        public long PeakBandwithKbitsPerSec { get; set; }
        public long BurstSizeKB { get; set; }
    }
}
