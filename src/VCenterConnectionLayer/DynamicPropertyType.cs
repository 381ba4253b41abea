using System.Xml;

#pragma warning disable MS_RESHARPER_UNUSED_USING
#pragma warning disable CC0091 // Use static method
#pragma warning disable CC0021 // Use nameof
#pragma warning disable MS_RESHARPER_UNNECESSARY_ARGUMENT_CHECK
#pragma warning disable MS_RESHARPER_EXCEPTION_NOT_DOC_MEMBER
#pragma warning disable SA1629
#pragma warning disable SA1402 // File may only contain a single class
#pragma warning disable SA1649 // File name should match first type name
#pragma warning disable SA1602 // Enumeration items should be documented

namespace VCenterConnectionLayer
{
    /// <summary>Represents a dynamic property</summary>
    // ReSharper disable once InconsistentNaming
    public class DynamicPropertyType
    {
        /// <summary>Gets or sets the name of the property's type</summary>
        public string TypeName { get; set; }

        /// <summary>Gets or sets the property value(s)</summary>
        public XmlNode[] Values { get; set; }
    }
}
