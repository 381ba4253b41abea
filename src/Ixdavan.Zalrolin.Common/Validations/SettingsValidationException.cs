using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.Validations
{
    /// <summary>
    /// Raised when settings fail validation. Serializable, so it serves as a WCF fault detail.
    /// </summary>
    [Serializable]
    public class SettingsValidationException : IxdavanException
    {
        public SettingsValidationException()
        {
        }

        protected SettingsValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
