using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.Commands
{
    /// <summary>
    /// Raised when the object a command works on is busy with another command. Serializable, so it serves as a WCF fault detail.
    /// </summary>
    [Serializable]
    public class CommandTaskObjectBusy : IxdavanException
    {
        public CommandTaskObjectBusy()
        {
        }

        protected CommandTaskObjectBusy(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
