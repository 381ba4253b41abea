using System;

namespace Ixdavan.Zalrolin.Common.VirtualizationSettings
{
    /// <summary>
    /// How to reach an SCVMM server: its host name and the account to log in with. Equal when all
    /// four are equal (the host name and domain in any case).
    /// </summary>
    [Serializable]
    public class ScvmmSettings : IEquatable<ScvmmSettings>
    {
        public ScvmmSettings(string hostname, string username, string password, string domain)
        {
            Hostname = hostname;
            Username = username;
            Password = password;
            Domain = domain;
        }

        public string Hostname { get; }

        public string Username { get; }

        public string Password { get; }

        public string Domain { get; }

        public bool Equals(ScvmmSettings other)
        {
            return other != null
                   && string.Equals(Hostname, other.Hostname, StringComparison.OrdinalIgnoreCase)
                   && Username == other.Username
                   && Password == other.Password
                   && string.Equals(Domain, other.Domain, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ScvmmSettings);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Hostname ?? string.Empty) ^ (Username ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// The server and account, without the password.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[SCVMM {0} as {1}\\{2}]", Hostname, Domain, Username);
        }
    }
}
