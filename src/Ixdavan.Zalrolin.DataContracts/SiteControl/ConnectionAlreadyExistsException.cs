using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.DataContracts.SiteControl
{
    /// <summary>
    /// Raised when a connection to a peer site is added while one is already held.
    /// </summary>
    [Serializable]
    public class ConnectionAlreadyExistsException : IxdavanException
    {
        public ConnectionAlreadyExistsException(string message)
            : base(message)
        {
        }

        protected ConnectionAlreadyExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
