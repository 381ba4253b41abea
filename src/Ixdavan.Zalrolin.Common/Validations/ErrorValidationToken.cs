using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Validations
{
    /// <summary>
    /// An error a validator found.
    /// </summary>
    [DataContract]
    public class ErrorValidationToken
    {
    }
}
