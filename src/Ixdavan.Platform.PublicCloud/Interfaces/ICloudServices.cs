namespace Ixdavan.Platform.PublicCloud.Interfaces
{
    /// <summary>
    /// The services the product offers over a public cloud.
    /// </summary>
    public interface ICloudServices
    {
    }
}
