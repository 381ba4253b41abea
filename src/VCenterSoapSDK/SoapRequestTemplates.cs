/*
 * Builds complete SOAP envelopes for four vim25 calls from a parameter dictionary. Build looks up
 * the template named by the "method" entry, and that template reads its own keys. Managed object
 * references are written as elements with a type attribute, and every value passes through Escape.
 * The property collector and the namespace manager are addressed by the fixed ids below rather
 * than by references from the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using VCenterSoapSDK.Entities;

namespace VCenterSoapSDK
{
    /// <summary>
    /// The raw vim25 SOAP bodies the layer sends where the generated proxy falls short. Each
    /// template is filled from the request parameters by name; values are XML-escaped.
    /// </summary>
    public static class SoapRequestTemplates
    {
        public const string PropertyCollectorId = "propertyCollector";
        public const string DatastoreNamespaceManagerId = "DatastoreNamespaceManager";

        /// <summary>
        /// Callers must match the key's spelling, not the SOAP element name: ChangeLockDownMode
        /// sends a ChangeLockdownMode element.
        /// </summary>
        private static readonly Dictionary<string, Func<Dictionary<string, object>, string>> s_templates =
            new Dictionary<string, Func<Dictionary<string, object>, string>>
            {
                { "GetDynamicProperty", GetDynamicProperty },
                { "ChangeLockDownMode", ChangeLockDownMode },
                { "ConvertNamespacePathToUuidPath", ConvertNamespacePathToUuidPath },
                { "SearchDatastoreSubFolder", SearchDatastoreSubFolder }
            };

        /// <summary>
        /// The SOAP envelope for the parameters' "method"; throws ArgumentException for a method
        /// with no template.
        /// </summary>
        public static string Build(Dictionary<string, object> parameters)
        {
            object method;
            Func<Dictionary<string, object>, string> template;
            // A method that is missing, or that is not a string, finds no template and gets the
            // same exception.
            if (!parameters.TryGetValue("method", out method) || !s_templates.TryGetValue(method as string ?? string.Empty, out template))
            {
                throw new ArgumentException("No SOAP request template for method " + method);
            }

            // The template's element sits alone inside soapenv:Body, and the xsi and xsd prefixes
            // are declared for the body's use.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                   "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" " +
                   "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                   "<soapenv:Body>" + template(parameters) + "</soapenv:Body></soapenv:Envelope>";
        }

        private static string GetDynamicProperty(Dictionary<string, object> p)
        {
            // moref must be a ManagedObjectReferenceEx. Its type serves both as the property type
            // and as the object's type, and property is a single path, so one property of one
            // object is requested.
            var moref = (ManagedObjectReferenceEx)p["moref"];
            return "<RetrieveProperties xmlns=\"urn:vim25\">" +
                   Moref("_this", "PropertyCollector", PropertyCollectorId) +
                   "<specSet><propSet><type>" + Escape(moref.type) + "</type><all>false</all>" +
                   "<pathSet>" + Escape(p["property"]) + "</pathSet></propSet>" +
                   "<objectSet>" + Moref("obj", moref.type, moref.Value) + "<skip>false</skip></objectSet></specSet>" +
                   "</RetrieveProperties>";
        }

        private static string ChangeLockDownMode(Dictionary<string, object> p)
        {
            // The "host" reference becomes the _this target, and lockDownMode is sent as its
            // string form.
            var hostAccessManager = (ManagedObjectReferenceEx)p["host"];
            return "<ChangeLockdownMode xmlns=\"urn:vim25\">" +
                   Moref("_this", hostAccessManager.type, hostAccessManager.Value) +
                   "<mode>" + Escape(p["lockDownMode"]) + "</mode>" +
                   "</ChangeLockdownMode>";
        }

        private static string ConvertNamespacePathToUuidPath(Dictionary<string, object> p)
        {
            var datacenter = (ManagedObjectReferenceEx)p["datacenter"];
            // The datacenter is sent as a typed reference and namespaceUrl as plain text.
            return "<ConvertNamespacePathToUuidPath xmlns=\"urn:vim25\">" +
                   Moref("_this", "DatastoreNamespaceManager", DatastoreNamespaceManagerId) +
                   Moref("datacenter", datacenter.type, datacenter.Value) +
                   "<namespaceUrl>" + Escape(p["namespaceUrl"]) + "</namespaceUrl>" +
                   "</ConvertNamespacePathToUuidPath>";
        }

        /// <summary>
        /// A search of the datastore's folders; the flags ask for the details the parameters set
        /// true, and a null matchPattern leaves the search unfiltered.
        /// </summary>
        private static string SearchDatastoreSubFolder(Dictionary<string, object> p)
        {
            var browser = (ManagedObjectReferenceEx)p["browser"];
            object matchPattern;
            p.TryGetValue("matchPattern", out matchPattern);
            return "<SearchDatastoreSubFolders_Task xmlns=\"urn:vim25\">" +
                   Moref("_this", browser.type, browser.Value) +
                   "<datastorePath>" + Escape(p["datastore"]) + "</datastorePath>" +
                   "<searchSpec>" +
                   (matchPattern != null ? "<matchPattern>" + Escape(matchPattern) + "</matchPattern>" : string.Empty) +
                   "<details>" +
                   Flag(p, "fileType") + Flag(p, "fileSize") + Flag(p, "modification") + Flag(p, "fileOwner") +
                   "</details>" +
                   "</searchSpec>" +
                   "</SearchDatastoreSubFolders_Task>";
        }

        private static string Flag(Dictionary<string, object> p, string name)
        {
            object value;
            // Only a boxed true sets the flag; an absent key, false, null or the string "true" all
            // give false. For example, with only fileSize=true the details read
            // <fileSize>true</fileSize> and the other three read false.
            bool set = p.TryGetValue(name, out value) && value is bool && (bool)value;
            return "<" + name + ">" + (set ? "true" : "false") + "</" + name + ">";
        }

        private static string Moref(string element, string type, string value)
        {
            // Both the type and the value are escaped, so a quote in the type cannot close the
            // attribute early.
            return "<" + element + " type=\"" + Escape(type) + "\">" + Escape(value) + "</" + element + ">";
        }

        private static string Escape(object value)
        {
            // Values are formatted with the invariant culture, and null becomes an empty string.
            // SecurityElement.Escape then replaces <, >, &, " and ' with entities.
            return SecurityElement.Escape(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
        }
    }
}
