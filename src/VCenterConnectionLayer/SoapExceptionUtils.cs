/*
 * Translates a SOAP fault into an exception type chosen by the caller, keyed by the local name of
 * the fault detail's first element. It can also test whether a fault's detail is of a given type.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using Vim25Api;

namespace VCenterConnectionLayer
{
    internal class SoapExceptionUtils
    {
        /// <summary>
        /// Always throws. A matching detail name wins first, then the "default_exception_key"
        /// entry, then an ArgumentException that wraps the fault. Mapped types need a constructor
        /// taking one string. For example, detail &lt;NotFound&gt; mapped to a type receives only
        /// se.Message, while the default type receives the message prefixed with the method name.
        /// </summary>
        public static void ProcessSoapException(string methodName, SoapException se, IDictionary<string, Type> soapFaultsToExceptions)
        {
            if (null != se.Detail)
            {
                if (se.Detail.HasChildNodes)
                {
                    System.Xml.XmlNode node = se.Detail.ChildNodes[0];

                    // The local name gives us the type of fault. 
                    string nodeName = node.LocalName;
                    if (soapFaultsToExceptions.ContainsKey(nodeName))
                    {
                        Type exceptionType = soapFaultsToExceptions[nodeName];
                        throw (Exception)Activator.CreateInstance(exceptionType, se.Message);
                    }
                }
            }

            var formatedMessage = $"Exception running '{methodName}' : '{se.Message}'";
            if (soapFaultsToExceptions.ContainsKey("default_exception_key"))
            {
                Type exceptionType = soapFaultsToExceptions["default_exception_key"];
                throw (Exception) Activator.CreateInstance(exceptionType, formatedMessage);
            }

            throw new ArgumentException(formatedMessage, se);
        }

        public static bool IsSoapExceptionOfType(SoapException se, string type)
        {
            if (null != se.Detail)
            {
                if (se.Detail.HasChildNodes)
                {
                    // Only the first detail element is compared, and the comparison is
                    // case-sensitive.
                    return se.Detail.ChildNodes[0].LocalName.Equals(type);
                }
            }
            return false;
        }
    }
}
