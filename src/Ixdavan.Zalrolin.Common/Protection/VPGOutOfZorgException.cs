using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Raised when a protection group falls outside its organization's settings. Serializable, so it serves as a WCF fault detail.
    /// </summary>
    [Serializable]
    public class VPGOutOfZorgException : IxdavanException
    {
        public VPGOutOfZorgException()
        {
        }

        protected VPGOutOfZorgException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
