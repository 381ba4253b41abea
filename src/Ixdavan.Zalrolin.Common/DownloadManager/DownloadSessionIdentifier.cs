/*
 * Gives download session ids a StringIdentifier subtype of their own; the constructor passes the
 * string to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.DownloadManager
{
    /// <summary>
    /// Identifies a download session.
    /// </summary>
    [DataContract, Serializable]
    public class DownloadSessionIdentifier : StringIdentifier
    {
        public DownloadSessionIdentifier(string id) : base(id)
        {
        }
    }
}
