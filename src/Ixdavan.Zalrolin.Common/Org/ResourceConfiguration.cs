namespace Ixdavan.Zalrolin.Common.Org
{
    /// <summary>
    /// How a cloud resource is offered to organizations.
    /// </summary>
    public class ResourceConfiguration
    {
        /// <summary>
        /// The masked name of a resource whose mask was never set.
        /// </summary>
        public const string UnconfiguredMaskedName = "";
    }
}
