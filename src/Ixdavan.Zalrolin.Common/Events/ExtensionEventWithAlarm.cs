using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Events
{
    /// <summary>
    /// An extension event raised with an alarm.
    /// </summary>
    [DataContract, Serializable]
    public class ExtensionEventWithAlarm
    {
    }
}
