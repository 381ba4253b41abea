using System.Collections.Generic;

namespace Ixdavan.Infra.Configuration.Tweaks.Interfaces
{
    /// <summary>
    /// A source of tweak values by key, as text.
    /// </summary>
    public interface ITweaksReader
    {
        IDictionary<string, string> ReadTweaks();
    }

    /// <summary>
    /// The writing side of a tweaks source, registered beside its reader.
    /// </summary>
    public interface ITweaksWriter
    {
    }
}
