using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Storage.Interfaces
{
    /// <summary>
    /// The stored communication settings of the site.
    /// </summary>
    public interface IZalrolinCommunicationSettingsRepository
    {
        ZalrolinCommunicationSettings Get();
    }
}
