/*
 * Exception raised by the connector pool when a lookup or removal names a peer site that has no
 * registered connection.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.ConnectorsPool
{
    [Serializable]
    public class ConnectionNotFoundException : IxdavanException
    {
        public ConnectionNotFoundException()
        {
        }

        public ConnectionNotFoundException(string message)
            : base(message)
        {
        }

        public ConnectionNotFoundException(string message, Exception nestedException)
            : base(message, nestedException)
        {
        }

        /// <summary>
        /// The serialization constructor goes with the Serializable attribute, so the exception can
        /// be rebuilt from serialized data.
        /// </summary>
        public ConnectionNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
