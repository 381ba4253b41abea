using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.Exceptions
{
    /// <summary>
    /// The caller lacks a privilege the operation requires.
    /// </summary>
    [Serializable]
    public class AuthorizationException : IxdavanException
    {
        public AuthorizationException(string text) : base(text)
        {
        }

        public AuthorizationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
