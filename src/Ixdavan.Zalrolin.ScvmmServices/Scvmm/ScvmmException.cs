using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm
{
    /// <summary>
    /// A failure talking to SCVMM or of what it was asked to do; crosses AppDomains.
    /// </summary>
    [Serializable]
    public class ScvmmException : IxdavanException
    {
        public ScvmmException(string message) : base(message)
        {
        }

        public ScvmmException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ScvmmException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
