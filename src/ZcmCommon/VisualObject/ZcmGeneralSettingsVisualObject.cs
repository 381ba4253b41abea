using System;

namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Gets ZCMGeneralSettings to ZALROLIN
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZcmGeneralSettingsVisualObject
    {
        /// <summary>
        /// Gets the Site name
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ZcmGeneralSettingsVisualObject class.
        /// </summary>
        /// <param name="name">the display Name</param>
        public ZcmGeneralSettingsVisualObject(string name)
        {
            // Name is stored unchecked. Without an Equals override, two settings objects with the
            // same Name are still unequal.
            this.Name = name;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return string.Format("[ZcmGeneralSettingsVisualObject: Name={0}]", this.Name);
        }
    }
}
