using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection.ImportExport
{
    /// <summary>
    /// Identifiers to translate between internal and external form.
    /// </summary>
    [DataContract]
    public class IdentifiersTranslationRequest
    {
    }
}
