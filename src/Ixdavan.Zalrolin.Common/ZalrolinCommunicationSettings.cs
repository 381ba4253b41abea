/*
 * Carries the site's four listening ports and its certificate password as a data contract.
 */
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// The ports a site serves on and the password of its TLS certificate.
    /// </summary>
    [DataContract]
    public class ZalrolinCommunicationSettings
    {
        public ZalrolinCommunicationSettings(int port, int httpsPort, int peerPort, int vraPort, string certificatePassword)
        {
            Port = port;
            HttpsPort = httpsPort;
            PeerPort = peerPort;
            VraPort = vraPort;
            CertificatePassword = certificatePassword;
        }

        /// <summary>
        /// The private setters let DataContractSerializer fill these values on deserialization,
        /// which does not run the constructor.
        /// </summary>
        [DataMember]
        public int Port { get; private set; }

        [DataMember]
        public int HttpsPort { get; private set; }

        [DataMember]
        public int PeerPort { get; private set; }

        [DataMember]
        public int VraPort { get; private set; }

        [DataMember]
        public string CertificatePassword { get; private set; }
    }
}
