// Stand-in for a vCenter server: the property collector (RetrieveProperties, RetrievePropertiesEx) over its managed objects.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// Answers property specs from the managed objects' property getters. A path "a.b.c" reads property "a"
    /// and then the child elements "b" and "c" of its value. The objects are those the object specs name
    /// (unless skip); following selectSet traversal specs comes with the inventory.
    /// </summary>
    internal static class PropertyCollectorOperations
    {
        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            soap.Add("RetrieveProperties", call => Retrieve(call, state));
            soap.Add("RetrievePropertiesEx", call =>
            {
                List<XElement> objects = Retrieve(call, state);
                if (objects.Count == 0)
                {
                    return null;
                }
                return new[] { Vim.Data("returnval", "RetrieveResult", objects.Select(o => Vim.Rename(o, "objects"))) };
            });
        }

        /// <summary>
        /// The ObjectContent of each object the specSet names, with the properties its specs ask for its type.
        /// </summary>
        private static List<XElement> Retrieve(SoapCall call, VCenterState state)
        {
            var result = new List<XElement>();
            foreach (XElement spec in call.Args("specSet"))
            {
                foreach (XElement objectSpec in Vim.Children(spec, "objectSet"))
                {
                    if (Vim.ChildText(objectSpec, "skip") == "true")
                    {
                        continue;
                    }
                    string[] reference = Vim.ReadMoRef(Vim.Child(objectSpec, "obj"));
                    ManagedObject mo = state.Get(reference[0], reference[1]);
                    XElement content = ObjectContent(mo, Vim.Children(spec, "propSet"), call.Session);
                    if (content != null)
                    {
                        result.Add(content);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Null when no property spec is for the object's type. Unset properties are left out; a property the
        /// object does not have is an InvalidProperty fault.
        /// </summary>
        private static XElement ObjectContent(ManagedObject mo, IEnumerable<XElement> propSpecs, Session session)
        {
            List<XElement> specs = propSpecs.Where(p => mo.Types.Contains(Vim.ChildText(p, "type"))).ToList();
            if (specs.Count == 0)
            {
                return null;
            }

            var paths = new List<string>();
            foreach (XElement spec in specs)
            {
                IEnumerable<string> asked = Vim.ChildText(spec, "all") == "true"
                    ? mo.Properties.Keys
                    : Vim.Children(spec, "pathSet").Select(p => p.Value.Trim());
                paths.AddRange(asked.Where(p => !paths.Contains(p)));
            }

            var propSet = new List<XElement>();
            foreach (string path in paths)
            {
                XElement value = Read(mo, path, session);
                if (value != null)
                {
                    propSet.Add(Vim.Data("propSet", "DynamicProperty", Vim.Field("name", path), Vim.Rename(value, "val")));
                }
            }
            return Vim.Data("ObjectContent", "ObjectContent", Vim.MoRef("obj", mo), propSet);
        }

        private static XElement Read(ManagedObject mo, string path, Session session)
        {
            string[] segments = path.Split('.');
            System.Func<Session, XElement> getter;
            if (!mo.Properties.TryGetValue(segments[0], out getter))
            {
                throw new VimFaultException("InvalidProperty", "A specified property was invalid: " + path, Vim.Field("name", path));
            }

            XElement value = getter(session);
            for (int i = 1; i < segments.Length && value != null; i++)
            {
                List<XElement> children = Vim.Children(value, segments[i]).ToList();
                if (children.Count == 0)
                {
                    return null;
                }
                if (children.Count > 1)
                {
                    value = i == segments.Length - 1 ? AsArray(children) : null;
                }
                else
                {
                    value = AsValue(children[0]);
                }
            }
            return value;
        }

        /// <summary>
        /// A child as a value of its own, with the xsi:type it has or <see cref="TypeOf"/> gives it.
        /// </summary>
        private static XElement AsValue(XElement child)
        {
            if (child.Attribute(Vim.XsiType) != null)
            {
                return child;
            }
            return new XElement(child.Name, child.Attributes(), new XAttribute(Vim.XsiType, TypeOf(child)), child.Nodes());
        }

        private static XElement AsArray(List<XElement> children)
        {
            return Vim.ArrayOf("val", TypeOf(children[0]), children);
        }

        /// <summary>
        /// The xsi:type of a child, else ManagedObjectReference for a reference (a "type" attribute and text),
        /// else its name for a complex child, else xsd:string.
        /// </summary>
        private static string TypeOf(XElement child)
        {
            string type = (string)child.Attribute(Vim.XsiType);
            if (type != null)
            {
                return type;
            }
            if (child.HasElements)
            {
                return child.Name.LocalName;
            }
            return child.Attribute("type") != null ? "ManagedObjectReference" : "xsd:string";
        }
    }
}
