using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Validations
{
    /// <summary>
    /// A validation answer the user gives.
    /// </summary>
    [DataContract]
    public class InputValidationToken
    {
    }
}
