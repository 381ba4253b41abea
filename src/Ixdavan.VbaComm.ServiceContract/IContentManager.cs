namespace Ixdavan.VbaComm.ServiceContract
{
    /// <summary>
    /// The backup appliance's guest content service.
    /// </summary>
    public interface IContentManager
    {
    }
}
