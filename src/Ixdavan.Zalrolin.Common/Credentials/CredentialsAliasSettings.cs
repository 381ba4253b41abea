using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Credentials
{
    /// <summary>
    /// Stored credentials under their name.
    /// </summary>
    [DataContract]
    public class CredentialsAliasSettings
    {
    }
}
