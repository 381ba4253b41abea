using System;
using System.Runtime.Serialization;

namespace Ixdavan.Infra
{
    /// <summary>
    /// Thrown by a member an interface requires but no caller of this implementation uses.
    /// </summary>
    [Serializable]
    public class MethodNotInUseException : IxdavanException
    {
        public MethodNotInUseException() : base("The method is not in use")
        {
        }

        protected MethodNotInUseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
