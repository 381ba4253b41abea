// Stand-in for a vCenter server: the extension manager (FindExtension, RegisterExtension, UnregisterExtension, extensionList).
using System;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// Keeps each extension as the Extension XML the client sent, and gives it back the same way.
    /// </summary>
    internal static class ExtensionOperations
    {
        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            state.ByField("extensionManager").Properties["extensionList"] = session => Vim.ArrayOf("val", "Extension", state.Extensions);

            soap.Add("FindExtension", call =>
            {
                XElement extension = state.FindExtension(call.ArgText("extensionKey"));
                Console.WriteLine("  extension '{0}' {1}", call.ArgText("extensionKey"), extension == null ? "not found" : "found");
                return extension == null ? null : new[] { extension };
            });
            soap.Add("RegisterExtension", call =>
            {
                XElement extension = Stored(call.Arg("extension"));
                XElement old = state.FindExtension(Vim.ChildText(extension, "key"));
                if (old != null)
                {
                    state.Extensions.Remove(old);
                }
                state.Extensions.Add(extension);
                Print(old == null ? "registered" : "registered (replacing the one before)", extension);
                return null;
            });
            soap.Add("UnregisterExtension", call =>
            {
                XElement old = Existing(state, call.ArgText("extensionKey"));
                state.Extensions.Remove(old);
                Console.WriteLine("  extension '{0}' unregistered", call.ArgText("extensionKey"));
                return null;
            });
        }

        private static XElement Existing(VCenterState state, string key)
        {
            XElement extension = state.FindExtension(key);
            if (extension == null)
            {
                throw VimFaultException.NotFound("The extension '" + key + "' is not registered.");
            }
            return extension;
        }

        /// <summary>
        /// The extension argument as an Extension element that stands on its own: the namespace prefixes
        /// declared above it in the request are declared on it, so prefixed xsi:type values stay readable.
        /// </summary>
        private static XElement Stored(XElement argument)
        {
            if (argument == null || string.IsNullOrEmpty(Vim.ChildText(argument, "key")))
            {
                throw VimFaultException.InvalidArgument("extension.key");
            }
            var extension = new XElement(Vim.Ns + "Extension", argument.Attributes(), argument.Nodes());
            foreach (XAttribute declaration in argument.Ancestors().SelectMany(a => a.Attributes()).Where(a => a.IsNamespaceDeclaration))
            {
                if (extension.Attribute(declaration.Name) == null)
                {
                    extension.Add(new XAttribute(declaration.Name, declaration.Value));
                }
            }
            if (extension.Attribute(Vim.XsiType) == null)
            {
                extension.Add(new XAttribute(Vim.XsiType, "Extension"));
            }
            return extension;
        }

        /// <summary>
        /// Prints the key, the server URLs and the counts of tasks, events, privileges and resources.
        /// </summary>
        private static void Print(string what, XElement extension)
        {
            Console.WriteLine("  extension '{0}' {1}, version {2}", Vim.ChildText(extension, "key"), what, Vim.ChildText(extension, "version"));
            foreach (XElement server in Vim.Children(extension, "server"))
            {
                Console.WriteLine("    server {0} (type {1}, thumbprint {2})", Vim.ChildText(server, "url"), Vim.ChildText(server, "type"), Vim.ChildText(server, "serverThumbprint"));
            }
            Console.WriteLine("    tasks: {0}, events: {1}, privileges: {2}, resources: {3} ({4} lists)",
                Vim.Children(extension, "taskList").Count(),
                Vim.Children(extension, "eventList").Count(),
                Vim.Children(extension, "privilegeList").Count(),
                Vim.Children(extension, "resourceList").SelectMany(r => Vim.Children(r, "data")).Count(),
                Vim.Children(extension, "resourceList").Count());
        }
    }
}
