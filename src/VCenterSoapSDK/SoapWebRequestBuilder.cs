/*
 * Sends a templated request and returns the parsed answer. Send builds the envelope from the
 * parameters and posts it with the caller's cookies. It reads the answer whether the status is
 * success or error, turns any SOAP fault into a SoapException and returns the SOAP Body. Get then
 * strips the type attributes and deserializes the Body's first child into T, while Put ignores the
 * Body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace VCenterSoapSDK
{
    /// <summary>
    /// Posts templated SOAP requests to one vim25 endpoint and reads the body of the answer with
    /// XmlSerializer; a SOAP fault in the answer is thrown as a SoapException.
    /// </summary>
    public class SoapWebRequestBuilder : IWebRequestBuilder
    {
        /// <summary>
        /// This value is sent, quoted, in the SOAPAction header of every request.
        /// </summary>
        private const string c_soapAction = "urn:vim25/6.0";
        private static readonly XNamespace s_soapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace s_xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly string m_url;

        public SoapWebRequestBuilder(string url)
        {
            m_url = url;
        }

        public T Get<T>(Dictionary<string, object> parameters, CookieContainer cookies)
        {
            XElement body = Send(parameters, cookies);
            // The answer is the Body's first child element, for example
            // RetrievePropertiesResponse.
            XElement answer = body.Elements().FirstOrDefault();
            if (answer == null)
            {
                return default(T);
            }

            // The entities do not carry the server's type names, so those are dropped, except on a
            // property value and inside it, whose raw nodes the caller reads.
            foreach (XElement element in answer.DescendantsAndSelf().Where(e => !e.AncestorsAndSelf().Any(a => a.Name.LocalName == "val")).ToList())
            {
                element.Attribute(s_xsi + "type")?.Remove();
            }

            using (XmlReader reader = answer.CreateReader())
            {
                // T's root name and namespace must match the answer element, or XmlSerializer
                // throws InvalidOperationException.
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public void Put(Dictionary<string, object> parameters, CookieContainer cookies)
        {
            Send(parameters, cookies);
        }

        private XElement Send(Dictionary<string, object> parameters, CookieContainer cookies)
        {
            byte[] content = Encoding.UTF8.GetBytes(SoapRequestTemplates.Build(parameters));
            var request = (HttpWebRequest)WebRequest.Create(m_url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"" + c_soapAction + "\"");
            // The container supplies the session cookie and receives any cookie the server sets.
            request.CookieContainer = cookies;
            request.ContentLength = content.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(content, 0, content.Length);
            }

            string answer;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    answer = reader.ReadToEnd();
                }
            }
            catch (WebException e) when (e.Response != null)
            {
                // An error status still carries a body, and vim25 puts its faults there. The body
                // is read so the fault can be raised as a SoapException with the WebException
                // inside it.
                using (var reader = new StreamReader(e.Response.GetResponseStream()))
                {
                    answer = reader.ReadToEnd();
                }
                ThrowIfFault(XDocument.Parse(answer), e);
                // Only an error answer that parses but holds no fault rethrows the original
                // WebException.
                throw;
            }

            XDocument document = XDocument.Parse(answer);
            // A fault inside a success answer is raised the same way, with no inner exception.
            ThrowIfFault(document, null);
            XElement body = document.Root?.Element(s_soapEnvelope + "Body");
            if (body == null)
            {
                throw new InvalidOperationException("The server's answer has no SOAP body");
            }

            return body;
        }

        private static void ThrowIfFault(XDocument document, Exception inner)
        {
            XElement fault = document.Root?.Element(s_soapEnvelope + "Body")?.Element(s_soapEnvelope + "Fault");
            if (fault != null)
            {
                // A fault that has no faultcode or no faultstring still throws, with
                // ServerFaultCode or an empty message.
                string faultCode = (string)fault.Element("faultcode") ?? "ServerFaultCode";
                string faultString = (string)fault.Element("faultstring") ?? string.Empty;
                // An empty detail element stands in when the fault has none, so on this path the
                // exception always carries a detail node.
                var detail = new XmlDocument().ReadNode(fault.Element("detail")?.CreateReader() ?? XmlReader.Create(new StringReader("<detail/>")));
                throw new SoapException(faultString, new XmlQualifiedName(faultCode), null, detail, inner);
            }
        }
    }
}
