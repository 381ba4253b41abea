/*
 * Identifies a site; equal only to another SiteIdentifier carrying the same string.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SiteControl
{
    [DataContract, Serializable]
    public class SiteIdentifier : StringIdentifier
    {
        public SiteIdentifier(string id) : base(id)
        {
        }
    }
}
