using Ixdavan.Zalrolin.Common.VirtualizationSettings;

namespace Ixdavan.Storage.Interfaces
{
    /// <summary>
    /// The stored settings of the site's vCenter.
    /// </summary>
    public interface IVCenterSettingsRepository
    {
        VCenterSettings Get();
    }
}
