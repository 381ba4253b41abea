using Ixdavan.VbaComm.ServiceContract;

namespace Ixdavan.Vba.Managers.GuestContent
{
    /// <summary>
    /// The guest content service.
    /// </summary>
    public class ContentManager : IContentManager
    {
    }
}
