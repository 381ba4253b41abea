namespace Ixdavan.Common
{
    /// <summary>
    /// Identifies an entity. Implementations have value equality and hashing: identifiers are
    /// dictionary keys.
    /// </summary>
    public interface IIdentifier
    {
    }
}
