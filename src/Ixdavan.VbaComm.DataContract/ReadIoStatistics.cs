using System;
using System.Runtime.Serialization;

namespace Ixdavan.VbaComm.DataContract
{
    /// <summary>
    /// Read counters of a disk handed to the file-system readers.
    /// </summary>
    [DataContract, Serializable]
    public class ReadIoStatistics
    {
    }
}
