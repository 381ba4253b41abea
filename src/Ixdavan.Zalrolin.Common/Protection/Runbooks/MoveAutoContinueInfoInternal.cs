using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection.Runbooks
{
    /// <summary>
    /// What a move does on its own after the operation.
    /// </summary>
    [DataContract]
    public class MoveAutoContinueInfoInternal
    {
    }
}
