// Stand-in for a vCenter server: the property collector (RetrieveProperties) over its managed objects.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// Answers property specs from the managed objects' property getters. A path "a.b.c" reads property "a"
    /// and then the child elements "b" and "c" of its value. The objects are those the object specs name
    /// (unless skip) and those their selectSet traversal specs reach.
    /// </summary>
    internal static class PropertyCollectorOperations
    {
        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            soap.Add("RetrieveProperties", call => Retrieve(call, state));
        }

        /// <summary>
        /// The ObjectContent of each object the specSet names or its traversal specs reach, with the properties
        /// its specs ask for its type; each object once, in the order found.
        /// </summary>
        public static List<XElement> Retrieve(SoapCall call, VCenterState state)
        {
            return Retrieve(call.Args("specSet"), state, call.Session);
        }

        public static List<XElement> Retrieve(IEnumerable<XElement> specSet, VCenterState state, Session session)
        {
            var result = new List<XElement>();
            foreach (XElement spec in specSet)
            {
                List<XElement> propSpecs = Vim.Children(spec, "propSet").ToList();
                foreach (ManagedObject mo in Objects(spec, state))
                {
                    XElement content = ObjectContent(mo, propSpecs, session);
                    if (content != null)
                    {
                        result.Add(content);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The objects of a PropertyFilterSpec: each object spec's object (unless skip) and those its selectSet
        /// reaches. A TraversalSpec applies to an object of its type: it reads the path property, takes the
        /// references there (unless skip) and goes on from them with its own selectSet; a SelectionSpec names a
        /// TraversalSpec given anywhere in the filter spec. Each (object, spec) is followed once.
        /// </summary>
        public static List<ManagedObject> Objects(XElement filterSpec, VCenterState state)
        {
            var named = new Dictionary<string, XElement>();
            foreach (XElement selection in filterSpec.Descendants().Where(e => e.Name.LocalName == "selectSet" && Vim.Child(e, "path") != null))
            {
                string name = Vim.ChildText(selection, "name");
                if (name != null && !named.ContainsKey(name))
                {
                    named[name] = selection;
                }
            }

            var found = new List<ManagedObject>();
            var seen = new HashSet<string>();
            var followed = new HashSet<string>();
            foreach (XElement objectSpec in Vim.Children(filterSpec, "objectSet"))
            {
                string[] reference = Vim.ReadMoRef(Vim.Child(objectSpec, "obj"));
                ManagedObject mo = state.Get(reference[0], reference[1]);
                if (Vim.ChildText(objectSpec, "skip") != "true" && seen.Add(mo.Value))
                {
                    found.Add(mo);
                }
                Follow(mo, Vim.Children(objectSpec, "selectSet"), named, state, found, seen, followed);
            }
            return found;
        }

        private static void Follow(ManagedObject mo, IEnumerable<XElement> selectSet, Dictionary<string, XElement> named, VCenterState state,
            List<ManagedObject> found, HashSet<string> seen, HashSet<string> followed)
        {
            foreach (XElement selection in selectSet)
            {
                XElement traversal = selection;
                if (Vim.Child(selection, "path") == null && !named.TryGetValue(Vim.ChildText(selection, "name") ?? "", out traversal))
                {
                    throw VimFaultException.InvalidArgument("selectSet.name " + Vim.ChildText(selection, "name"));
                }
                if (!mo.Types.Contains(Vim.ChildText(traversal, "type")) || !followed.Add(mo.Value + "/" + (Vim.ChildText(traversal, "name") ?? traversal.GetHashCode().ToString())))
                {
                    continue;
                }

                XElement value = Read(mo, Vim.ChildText(traversal, "path").Trim(), null);
                IEnumerable<XElement> references = value == null ? Enumerable.Empty<XElement>()
                    : value.Attribute("type") != null ? new[] { value } : value.Elements().Where(e => e.Attribute("type") != null);
                foreach (XElement reference in references.ToList())
                {
                    string[] target = Vim.ReadMoRef(reference);
                    ManagedObject next = state.Get(target[0], target[1]);
                    if (Vim.ChildText(traversal, "skip") != "true" && seen.Add(next.Value))
                    {
                        found.Add(next);
                    }
                    Follow(next, Vim.Children(traversal, "selectSet"), named, state, found, seen, followed);
                }
            }
        }

        /// <summary>
        /// Null when no property spec is for the object's type. Unset properties are left out; a property the
        /// object does not have is an InvalidProperty fault.
        /// </summary>
        public static XElement ObjectContent(ManagedObject mo, IEnumerable<XElement> propSpecs, Session session)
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

        public static XElement Read(ManagedObject mo, string path, Session session)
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
