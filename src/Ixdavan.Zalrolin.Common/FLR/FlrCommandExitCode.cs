using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// Exit code of a file-level restore command.
    /// </summary>
    [DataContract]
    public enum FlrCommandExitCode
    {
    }
}
