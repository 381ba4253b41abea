// Stand-in for a vCenter server: the vim25 XML pieces its answers are made of (System.Xml.Linq).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// Names and builders for vim25 XML. Every element of an answer is in urn:vim25; a value whose declared type
    /// is polymorphic (anyType, a base type) carries xsi:type.
    /// </summary>
    internal static class Vim
    {
        public static readonly XNamespace Ns = "urn:vim25";
        public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        public static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";
        public static readonly XNamespace SoapEnv = "http://schemas.xmlsoap.org/soap/envelope/";

        public static readonly XName XsiType = Xsi + "type";

        /// <summary>
        /// &lt;name type="…"&gt;value&lt;/name&gt;, a ManagedObjectReference.
        /// </summary>
        public static XElement MoRef(string name, string type, string value)
        {
            return new XElement(Ns + name, new XAttribute("type", type), value);
        }

        public static XElement MoRef(string name, ManagedObject mo)
        {
            return MoRef(name, mo.Type, mo.Value);
        }

        /// <summary>
        /// An element of a complex vim25 type, with xsi:type so that it can also stand where a base type or
        /// anyType is declared. Null content is left out.
        /// </summary>
        public static XElement Data(string name, string xsiType, params object[] content)
        {
            return new XElement(Ns + name, new XAttribute(XsiType, xsiType), content);
        }

        /// <summary>
        /// A simple element; null gives null, so optional values drop out of the content they are put in.
        /// </summary>
        public static XElement Field(string name, object value)
        {
            if (value == null)
            {
                return null;
            }
            return new XElement(Ns + name, Text(value));
        }

        /// <summary>
        /// A value of an xsd type with xsi:type, e.g. Typed("val", "xsd:dateTime", now).
        /// </summary>
        public static XElement Typed(string name, string xsdType, object value)
        {
            return new XElement(Ns + name, new XAttribute(XsiType, xsdType), Text(value));
        }

        /// <summary>
        /// An ArrayOfX value: xsi:type="ArrayOf{itemType}" with each item as an element named after its type
        /// (xsd types: "ArrayOfString" with &lt;string&gt; items).
        /// </summary>
        public static XElement ArrayOf(string name, string itemType, IEnumerable<XElement> items)
        {
            string bare = itemType.StartsWith("xsd:", StringComparison.Ordinal) ? itemType.Substring(4) : itemType;
            string arrayType = "ArrayOf" + char.ToUpperInvariant(bare[0]) + bare.Substring(1);
            return new XElement(Ns + name, new XAttribute(XsiType, arrayType),
                items.Select(item => Rename(item, bare)));
        }

        /// <summary>
        /// A copy of <paramref name="element"/> under another local name in urn:vim25, attributes and content kept.
        /// </summary>
        public static XElement Rename(XElement element, string name)
        {
            return new XElement(Ns + name, element.Attributes(), element.Nodes());
        }

        public static string Text(object value)
        {
            if (value is DateTime)
            {
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Utc);
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The (type, value) of a ManagedObjectReference element, or null for null.
        /// </summary>
        public static string[] ReadMoRef(XElement element)
        {
            if (element == null)
            {
                return null;
            }
            return new[] { (string)element.Attribute("type"), element.Value.Trim() };
        }

        /// <summary>
        /// The child element of that local name (any namespace), or null.
        /// </summary>
        public static XElement Child(XElement parent, string localName)
        {
            return parent?.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        public static IEnumerable<XElement> Children(XElement parent, string localName)
        {
            return parent == null ? Enumerable.Empty<XElement>() : parent.Elements().Where(e => e.Name.LocalName == localName);
        }

        public static string ChildText(XElement parent, string localName)
        {
            return Child(parent, localName)?.Value;
        }
    }

    /// <summary>
    /// A vim25 fault to answer with: the SOAP fault string, and the detail element "{FaultType}Fault"
    /// with xsi:type="{FaultType}" and the fault's fields.
    /// </summary>
    internal class VimFaultException : Exception
    {
        public VimFaultException(string faultType, string message, params object[] fields)
            : base(message)
        {
            FaultType = faultType;
            Fields = fields;
        }

        public string FaultType { get; }

        public object[] Fields { get; }

        /// <summary>
        /// <paramref name="target"/> is the (type, value) of the object of the call, or null.
        /// </summary>
        public static VimFaultException NotAuthenticated(string[] target)
        {
            return new VimFaultException("NotAuthenticated", "The session is not authenticated.",
                target == null ? null : Vim.MoRef("object", target[0], target[1]), Vim.Field("privilegeId", "System.View"));
        }

        public static VimFaultException ManagedObjectNotFound(string type, string value)
        {
            return new VimFaultException("ManagedObjectNotFound",
                string.Format("The object '{0}:{1}' has already been deleted or has not been completely created", type, value),
                Vim.MoRef("obj", type, value));
        }

        public static VimFaultException InvalidArgument(string property)
        {
            return new VimFaultException("InvalidArgument", "A specified parameter was not correct: " + property,
                Vim.Field("invalidProperty", property));
        }

        public static VimFaultException NotFound(string message)
        {
            return new VimFaultException("NotFound", message);
        }
    }
}
