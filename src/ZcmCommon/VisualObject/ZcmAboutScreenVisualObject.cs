namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Common;

    /// <summary>
    /// Contains the about info for ZCM
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmAboutScreenVisualObject
    {
        /// <summary>
        /// Gets the Version string
        /// </summary>
        [DataMember]
        public string Version { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZcmAboutScreenVisualObject"/> class
        /// </summary>
        /// <param name="ixdavanVersion">The IxdavanVersion object</param>
        public ZcmAboutScreenVisualObject(IxdavanVersion ixdavanVersion)
        {
            // The version string is computed once, here, and ixdavanVersion must be non-null. A
            // deserialized copy carries the string as sent and does not call
            // GetExternalVersionString again.
            this.Version = ixdavanVersion.GetExternalVersionString();
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>The object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ZcmAboutScreenVisualObject: Version={0}", this.Version);
        }
    }
}
