using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection.ImportExport
{
    /// <summary>
    /// Identifiers after translation.
    /// </summary>
    [DataContract]
    public class IdentifiersTranslationResult
    {
    }
}
