using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    [DataContract, Serializable]
    public class ProtectionGroupIdentifier : StringIdentifier
    {
        /// <summary>
        /// Stands for no protection group where one is optional.
        /// </summary>
        public static readonly ProtectionGroupIdentifier None = new ProtectionGroupIdentifier(string.Empty);

        public ProtectionGroupIdentifier(string id) : base(id)
        {
        }
    }
}
