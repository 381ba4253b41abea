/*
 * Translates identifiers between internal and external forms on a site, in both directions, with
 * one request and one result type.
 */
using Ixdavan.Zalrolin.Common.Protection.ImportExport;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteImportExportIdConversionService : IPing
    {
        IdentifiersTranslationResult ToInternal(IdentifiersTranslationRequest identifiersTranslationRequest);

        IdentifiersTranslationResult ToExternal(IdentifiersTranslationRequest identifiersTranslationRequest);
    }
}
