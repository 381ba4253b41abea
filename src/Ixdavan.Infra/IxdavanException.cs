using System;
using System.Runtime.Serialization;

namespace Ixdavan.Infra
{
    /// <summary>
    /// Base of the product's exceptions; serializable, so it crosses AppDomains and serves as a
    /// WCF fault detail.
    /// </summary>
    [Serializable]
    public class IxdavanException : Exception
    {
        public IxdavanException()
        {
        }

        public IxdavanException(string message) : base(message)
        {
        }

        public IxdavanException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected IxdavanException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
