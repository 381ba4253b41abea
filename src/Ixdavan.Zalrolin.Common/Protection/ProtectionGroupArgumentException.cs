using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Raised when a protection group is given an argument it can't take. Serializable, so it serves as a WCF fault detail.
    /// </summary>
    [Serializable]
    public class ProtectionGroupArgumentException : IxdavanException
    {
        public ProtectionGroupArgumentException()
        {
        }

        protected ProtectionGroupArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
