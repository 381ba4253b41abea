/*
 * Holds a contact's name, phone number and email as a serializable, read-only data contract,
 * embedded by CloudSitePropertiesVisualObject as its contact details.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Common.SiteControl;

    [Serializable]
    [DataContract]
    public class ContactInfoVisualObject
    {
        /// <summary>
        /// Arguments come in the order name, email, phone, which differs from the ToString order.
        /// Swapping the last two strings still compiles.
        /// </summary>
        public ContactInfoVisualObject(string name, string email, string phoneNumber)
        {
            this.PhoneNumber = phoneNumber;
            this.Name = name;
            this.Email = email;
        }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public string PhoneNumber { get; private set; }

        [DataMember]
        public string Email { get; private set; }

        public override string ToString()
        {
            return string.Format("[ContactInfoVisualObject: name={0} phone={1} mail={2}]", Name, PhoneNumber, Email);
        }
    }
}
