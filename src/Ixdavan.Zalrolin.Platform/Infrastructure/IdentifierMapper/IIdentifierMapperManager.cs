namespace Ixdavan.Zalrolin.Platform.Infrastructure.IdentifierMapper
{
    /// <summary>
    /// Maps the platform's object ids to the product's identifiers.
    /// </summary>
    public interface IIdentifierMapperManager
    {
    }
}
