using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// An entity's identifier together with its display name.
    /// </summary>
    [DataContract, Serializable]
    public class NamedEntity<TIdentifier>
    {
    }
}
