// Stand-in for a vCenter server: the SOAP 1.1 endpoint at /sdk (urn:vim25), a dispatcher from operation name to handler.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// One SOAP call: the operation element of the request body, the object it is made on (_this), the
    /// caller's session (null before Login) and the HTTP exchange.
    /// </summary>
    internal class SoapCall
    {
        public string Operation { get; set; }
        public XElement Request { get; set; }
        public ManagedObject This { get; set; }
        public Session Session { get; set; }
        public HttpRequest Http { get; set; }
        public HttpResponse HttpResponse { get; set; }

        /// <summary>
        /// The first argument of that name, or null.
        /// </summary>
        public XElement Arg(string name)
        {
            return Vim.Child(Request, name);
        }

        public IEnumerable<XElement> Args(string name)
        {
            return Vim.Children(Request, name);
        }

        public string ArgText(string name)
        {
            return Vim.ChildText(Request, name);
        }
    }

    /// <summary>
    /// Reads SOAP envelopes, calls the handler registered for the operation, and writes the answer as
    /// &lt;soapenv:Body&gt;&lt;{Operation}Response xmlns="urn:vim25"&gt;&lt;returnval…/&gt;… or as a SOAP fault.
    /// A handler returns the returnval elements (none for a void operation) or throws <see cref="VimFaultException"/>.
    /// </summary>
    internal class SoapEndpoint
    {
        private readonly VCenterState m_state;
        private readonly Dictionary<string, Func<SoapCall, IEnumerable<XElement>>> m_handlers = new Dictionary<string, Func<SoapCall, IEnumerable<XElement>>>();
        private readonly HashSet<string> m_anonymous = new HashSet<string>();

        public SoapEndpoint(VCenterState state)
        {
            m_state = state;
        }

        /// <summary>
        /// Adds an operation. Unless <paramref name="anonymous"/>, it needs the session cookie of a Login.
        /// </summary>
        public void Add(string operation, Func<SoapCall, IEnumerable<XElement>> handler, bool anonymous = false)
        {
            m_handlers[operation] = handler;
            if (anonymous)
            {
                m_anonymous.Add(operation);
            }
        }

        public HttpResponse Handle(HttpRequest http)
        {
            if (http.Method != "POST")
            {
                return HttpResponse.Text(405, "Method Not Allowed", "POST SOAP 1.1 requests to /sdk.");
            }

            var call = new SoapCall { Http = http, HttpResponse = new HttpResponse() };
            XElement answer;
            try
            {
                XDocument envelope = XDocument.Parse(Encoding.UTF8.GetString(http.Body));
                XElement body = Vim.Child(envelope.Root, "Body");
                call.Request = body?.Elements().FirstOrDefault();
                if (call.Request == null)
                {
                    throw new VimFaultException("InvalidRequest", "The request has no SOAP body.");
                }
                call.Operation = call.Request.Name.LocalName;

                lock (m_state.SyncRoot)
                {
                    answer = Call(call);
                }
            }
            catch (VimFaultException fault)
            {
                Console.WriteLine("  -> fault {0}: {1}", fault.FaultType, fault.Message);
                return Reply(Fault(fault), 500, "Internal Server Error", call.HttpResponse);
            }
            catch (System.Xml.XmlException e)
            {
                Console.WriteLine("  -> bad request: {0}", e.Message);
                return Reply(Fault(new VimFaultException("InvalidRequest", "The request is not well-formed XML: " + e.Message)),
                    500, "Internal Server Error", call.HttpResponse);
            }
            catch (Exception e)
            {
                Console.WriteLine("  -> failed: {0}", e);
                return Reply(Fault(new VimFaultException("SystemError", "A general system error occurred: " + e.Message, Vim.Field("reason", e.Message))),
                    500, "Internal Server Error", call.HttpResponse);
            }
            return Reply(answer, 200, "OK", call.HttpResponse);
        }

        private XElement Call(SoapCall call)
        {
            string cookie = call.Http.GetCookie("vmware_soap_session");
            Session session;
            if (cookie != null && m_state.Sessions.TryGetValue(cookie, out session))
            {
                call.Session = session;
                session.LastActiveTime = DateTime.UtcNow;
                session.CallCount++;
            }

            string[] target = Vim.ReadMoRef(call.Arg("_this"));
            Console.WriteLine("{0:HH:mm:ss.fff} {1} on {2}{3}", DateTime.UtcNow, call.Operation,
                target == null ? "-" : target[1], call.Session == null ? "" : " (" + call.Session.UserName + ")");

            Func<SoapCall, IEnumerable<XElement>> handler;
            if (!m_handlers.TryGetValue(call.Operation, out handler))
            {
                throw new VimFaultException("NotImplemented", "The operation " + call.Operation + " is not implemented by the vCenter stand-in.");
            }
            if (call.Session == null && !m_anonymous.Contains(call.Operation))
            {
                throw VimFaultException.NotAuthenticated(target);
            }
            if (target != null)
            {
                call.This = m_state.Get(target[0], target[1]);
            }

            IEnumerable<XElement> returnValues = handler(call) ?? Enumerable.Empty<XElement>();
            return new XElement(Vim.Ns + (call.Operation + "Response"),
                new XAttribute("xmlns", Vim.Ns.NamespaceName),
                returnValues.Select(v => Vim.Rename(v, "returnval")));
        }

        /// <summary>
        /// The faultcode here is always soapenv:Server, whatever the fault; vCenter sends
        /// ServerFaultCode as the faultcode of its method faults.
        /// </summary>
        private static XElement Fault(VimFaultException fault)
        {
            return new XElement(Vim.SoapEnv + "Fault",
                new XElement("faultcode", "soapenv:Server"),
                new XElement("faultstring", fault.Message),
                new XElement("detail",
                    new XElement(Vim.Ns + (fault.FaultType + "Fault"),
                        new XAttribute("xmlns", Vim.Ns.NamespaceName),
                        new XAttribute(Vim.XsiType, fault.FaultType),
                        fault.Fields)));
        }

        private static HttpResponse Reply(XElement bodyContent, int status, string reason, HttpResponse response)
        {
            var envelope = new XElement(Vim.SoapEnv + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Vim.SoapEnv.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsd", Vim.Xsd.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", Vim.Xsi.NamespaceName),
                new XElement(Vim.SoapEnv + "Body", bodyContent));
            string text = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + envelope.ToString(SaveOptions.DisableFormatting);

            response.Status = status;
            response.Reason = reason;
            response.Body = Encoding.UTF8.GetBytes(text);
            response.AddHeader("Content-Type", "text/xml; charset=utf-8");
            return response;
        }
    }
}
