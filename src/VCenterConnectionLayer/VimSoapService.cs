/*
 * Issues vSphere Web Services calls through a SOAP request builder created once for the
 * connector's VimUrl, sending the connector's cookie container with every request. Most operations
 * lean on GetSoapDynamicProperty, which fetches one property of a managed object and returns its
 * raw XML nodes. Lockdown mode, the host access manager and datastore search results are all read
 * by picking named nodes out of that node array. A datastore search started by
 * SearchDatastoreSubFolder returns a task reference. GetDatastoreBrowserSearchResults reads that
 * task's info.result and deserializes it after stripping the xsi prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using VCenterSoapSDK;
using VCenterSoapSDK.Entities;
using VCenterSoapSDK.Factory;
using Vim25Api;
using Ixdavan.Infra.Diagnostics;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using LockdownMode = Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.LockdownMode;

namespace VCenterConnectionLayer
{
    public class VimSoapService : IVimSoapService
    {
        private readonly IBasicsConnector m_basicsConnector;
        private readonly IWebRequestBuilder m_requestBuilder;

        /// <summary>
        /// The request builder is bound to VimUrl once here, whereas the cookie container is read
        /// from the connector on every call.
        /// </summary>
        public VimSoapService(SDKCommandFactory factory, IBasicsConnector basicConnector)
        {
            m_basicsConnector = basicConnector;
            var webRequestFactory = factory.Create("soap",
                FormatterType.XmlFormatter);
            m_requestBuilder = webRequestFactory.GetWebRequest(m_basicsConnector.VimUrl);
        }

        public void SetLockdownMode(ManagedObjectReference host, LockdownMode mode)
        {
            // The lockdown change is sent to the host's access manager rather than to the host
            // itself, so the access manager's reference is resolved first through configManager.
            ManagedObjectReference hostAccessManager = GetHostAccessManagerMoRef(host);
            m_requestBuilder.Put(
                new Dictionary<string, object>
                {
                    { "method", "ChangeLockDownMode" }, {
                        "host",
                        new ManagedObjectReferenceEx {@type = hostAccessManager.type, Value = hostAccessManager.Value}
                    },
                    { "lockDownMode", LockdownModeToString(mode)}
                },
                m_basicsConnector.CookieContainer);
        }

        public LockdownMode GetLockdownMode(ManagedObjectReference host)
        {
            var config = GetSoapDynamicProperty(host, "config");
            if (string.IsNullOrEmpty(config.TypeName))
                throw new Exception("Cannot get lockdown mode");

            // If no lockdownMode node exists, the value is null and StringToLockdownMode maps it
            // to Disabled, as it does any unrecognized text.
            string lockDownMode = Array.Find(config.Values, i => i.Name == "lockdownMode")?.InnerText;
            return StringToLockdownMode(lockDownMode);
        }

        public string ConvertFriendlyPathToUuidPath(ManagedObjectReference datacenterMoref, string fullPath)
        {
            // Asks the server to turn a namespace path under the given datacenter into its UUID
            // form, and returns the server's string unchanged.
            var response = m_requestBuilder.Get<ConvertNamespacePathToUuidPathResponse>(
                new Dictionary<string, object>
                {
                    { "method", "ConvertNamespacePathToUuidPath" },
                    {
                        "datacenter",
                        new ManagedObjectReferenceEx
                            {@type = datacenterMoref.type, Value = datacenterMoref.Value}
                    },
                    { "namespaceUrl", fullPath }
                },
                m_basicsConnector.CookieContainer);
            return response.Returnval;
        }

        private ManagedObjectReference GetHostAccessManagerMoRef(ManagedObjectReference host)
        {
            var configManager = GetSoapDynamicProperty(host, "configManager");
            // Searches configManager's nodes by name; a missing hostAccessManager is reported with
            // the host's value in the exception message.
            XmlNode nodeMor = Array.Find(configManager.Values, i => i.Name == "hostAccessManager");
            if (nodeMor == null)
            {
                throw new Exception("Property HostAccessManager is unset for host:" + host.Value + ".");
            }

            // The reference type comes from the node's first attribute and the value from its
            // text, so the node must carry at least one attribute.
            string type = nodeMor.Attributes[0].InnerText;
            string moref = nodeMor != null ? nodeMor.InnerText : null;
            return new ManagedObjectReference {@type = type, Value = moref};
        }

        /// <summary>
        /// Unrecognized enum values fall back to lockdownDisabled, the same default that
        /// StringToLockdownMode uses in the other direction.
        /// </summary>
        private static string LockdownModeToString(LockdownMode mode)
        {
            switch (mode)
            {
                case LockdownMode.Disabled:
                    return "lockdownDisabled";
                case LockdownMode.Normal:
                    return "lockdownNormal";
                case LockdownMode.Strict:
                    return "lockdownStrict";
                default:
                    return "lockdownDisabled";
            }
        }

        private static LockdownMode StringToLockdownMode(string mode)
        {
            switch (mode)
            {
                case "lockdownDisabled":
                    return LockdownMode.Disabled;
                case "lockdownNormal":
                    return LockdownMode.Normal;
                case "lockdownStrict":
                    return LockdownMode.Strict;
                default:
                    return LockdownMode.Disabled;
            }
        }

        /// <summary>
        /// Fetches one named property through the builder's GetDynamicProperty method, and keeps
        /// only the first property set of the first returned object.
        /// </summary>
        public DynamicPropertyType GetSoapDynamicProperty(ManagedObjectReference moref, string property)
        {
            var result = m_requestBuilder.Get<RetrievePropertiesResponse>(
                new Dictionary<string, object>
                {
                    { "method", "GetDynamicProperty" },
                    { "property", property },
                    {
                        "moref",
                        new ManagedObjectReferenceEx
                        {
                            @type = moref.type,
                            Value = moref.Value
                        }
                    }
                },
                m_basicsConnector.CookieContainer);

            if (result?.returnval[0]?.propSet[0] != null)
            {
                // The as-cast leaves Values null when val is not an XmlNode array, while TypeName
                // is still filled.
                var xmlResult = result.returnval[0].propSet[0].val as XmlNode[];
                return new DynamicPropertyType
                       {
                           TypeName = result.returnval[0].propSet[0].name,
                           Values = xmlResult
                       };
            }

            // Reached when the response or its first property set is null.
            throw new Exception(string.Format("Cannot get property for:{0} from Moref:{1}", property, moref));
        }

        /// <summary>
        /// Get a list of HostDatastoreBrowserSearchResults from SOAP query result
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public List<HostDatastoreBrowserSearchResultsEx> GetDatastoreBrowserSearchResults(ManagedObjectReference taskMoref)
        {
            // The task info is read as raw nodes, and the "result" node's outer XML is what gets
            // deserialized. When that node is missing, XmlToObject throws ArgumentException.
            var property = GetSoapDynamicProperty(taskMoref, "info");
            var taskResultXml = GetNodeXml(property.Values, "result");

            HostDatastoreResultCollector resultCollector =
                XmlToObject<HostDatastoreResultCollector>(taskResultXml);

            return resultCollector.HostDatastoreBrowserSearchResults;
        }

        public ManagedObjectReference GetMorefFromSoapResult(DynamicPropertyType property)
        {
            // probably not found
            if (GetNodeValue(property.Values, "xsi:type") != "ManagedObjectReference")
                return null;

            // Values holds the property's attribute and text nodes, matched by name. For example,
            // xsi:type="ManagedObjectReference", type="Task" and the text "task-12" yield a
            // reference of type Task with value task-12.
            return new ManagedObjectReference
            {
                @type = GetNodeValue(property.Values, "type"),
                Value = GetNodeValue(property.Values, "#text")
            };
        }

        /// <summary>
        /// Wraps the datastore name in brackets, so "ds1" is sent as "[ds1]", and asks for size,
        /// owner, type and modification details. It passes matchPattern through even when it is
        /// null. The reply is the search task's reference, which GetDatastoreBrowserSearchResults
        /// can then read.
        /// </summary>
        public ManagedObjectReference SearchDatastoreSubFolder(ManagedObjectReference browser, string datastoreName, string matchPattern = null)
        {
            var response = m_requestBuilder.Get<SearchDatastoreSubFolders_TaskResponse>(
                new Dictionary<string, object>
                {
                    { "method", "SearchDatastoreSubFolder" },
                    {
                        "browser", new ManagedObjectReferenceEx
                                   {
                                       @type = browser.type,
                                       Value = browser.Value
                                   }
                    },
                    { "datastore", "[" + datastoreName + "]"  },
                    { "fileSize",       true },
                    { "fileOwner",      true },
                    { "fileOwnerSpecified",      true },
                    { "fileType",       true },
                    { "modification",   true },
                    { "matchPattern", matchPattern },
                },
                m_basicsConnector.CookieContainer);
            // Returnval must be a ManagedObjectReferenceEx or this cast throws
            // InvalidCastException; its fields are copied into a plain reference.
            var task = new ManagedObjectReference{@type=((ManagedObjectReferenceEx)response.Returnval).type, Value = ((ManagedObjectReferenceEx)response.Returnval).Value};
            return task;
        }

        #region Private methods
        /// <summary>
        /// Both helpers return the first node whose Name matches exactly, or null when none does.
        /// </summary>
        string GetNodeValue(XmlNode[] nodes, string fieldName)
        {
            return Array.Find(nodes, val => val.Name == fieldName)?.InnerText;
        }
        string GetNodeXml(XmlNode[] nodes, string fieldName)
        {
            return Array.Find(nodes, val => val.Name == fieldName)?.OuterXml;
        }

        /// <summary>
        /// converts a soap xml to an object
        /// soap response is not compatible with xmlserializer because of the inclusion of xsi, which throws exception
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        static private T XmlToObject<T>(string soapString) 
        {
            if (string.IsNullOrEmpty(soapString))
            {
                throw new ArgumentException("SOAP string can not be null/empty");
            }
            //in our soap we have an xsi in the xml response, which is not compatible with XmlSerializer
            using (var stringReader = new StringReader(soapString.Replace("xsi:", string.Empty)))
            {
                // Removing every "xsi:" turns xsi:type="X" into type="X", and it also changes any
                // text content that contains that sequence.
                var xmlSerializer = new XmlSerializer(typeof(T));
                // Deserialization errors surface as InvalidOperationException from XmlSerializer.
                T resultEntity = (T) xmlSerializer.Deserialize(stringReader);
                return resultEntity;
            }
        }
        #endregion
    }
}
