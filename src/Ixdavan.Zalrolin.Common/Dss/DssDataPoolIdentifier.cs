using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Dss
{
    /// <summary>
    /// Names a data pool in a backup repository.
    /// </summary>
    [DataContract, Serializable]
    public class DssDataPoolIdentifier : StringIdentifier
    {
        public DssDataPoolIdentifier(string id) : base(id)
        {
        }
    }
}
