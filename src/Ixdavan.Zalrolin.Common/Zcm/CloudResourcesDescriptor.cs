using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Zcm
{
    /// <summary>
    /// Describes the cloud resources a site offers the console; the console keeps it beside the
    /// site's info and reads none of it itself.
    /// </summary>
    [DataContract, Serializable]
    public class CloudResourcesDescriptor
    {
    }
}
