using Vim25Api;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// The vCenter operations the layer's helpers call back on Basics.
    /// </summary>
    public interface IBasics
    {
        void HttpNfcLeaseProgress(ManagedObjectReference httpNfcLeaseMor, int percent);
    }
}
