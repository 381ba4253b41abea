// Stand-in for a vCenter server: the event manager (PostEvent, CreateCollectorForEvents, latestEvent) and event history
// collectors (ReadNextEvents, ReadPreviousEvents; the shared collector operations are in TaskOperations).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// Keeps each posted event as the client sent it, with the key, chain id, creation time (kept when the client
    /// set one), user and fullFormattedMessage the server gives it. An EventEx's message is the
    /// "{eventTypeId}.fullFormat" resource of a registered extension ("en" locale), with {argument} replaced by
    /// the event's arguments; else the event type id and its arguments.
    /// </summary>
    internal static class EventOperations
    {
        private static readonly List<XElement> s_events = new List<XElement>();

        /// <summary>
        /// Told of each posted event (the alarms evaluate it).
        /// </summary>
        public static event Action<XElement> Posted;

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            state.ByField("eventManager").Properties["latestEvent"] = session => s_events.Count == 0 ? null : Vim.Rename(s_events.Last(), "val");

            soap.Add("PostEvent", call =>
            {
                XElement posted = Detached(call.Arg("eventToPost"));
                if (posted == null)
                {
                    throw VimFaultException.InvalidArgument("eventToPost");
                }
                int key = s_events.Count + 1;
                string type = (string)posted.Attribute(Vim.XsiType) ?? "Event";
                string typeId = Vim.ChildText(posted, "eventTypeId");
                var ev = new XElement(Vim.Ns + "Event", new XAttribute(Vim.XsiType, type.Substring(type.IndexOf(':') + 1)),
                    posted.Attributes().Where(a => a.IsNamespaceDeclaration),
                    Vim.Field("key", key),
                    Vim.Field("chainId", key),
                    Vim.Field("createdTime", Vim.ChildText(posted, "createdTime") ?? Vim.Text(DateTime.UtcNow)),
                    Vim.Field("userName", Vim.ChildText(posted, "userName") ?? call.Session.UserName),
                    posted.Elements().Where(e => !new[] { "key", "chainId", "createdTime", "userName", "fullFormattedMessage" }.Contains(e.Name.LocalName))
                        .TakeWhile(e => e.Name.LocalName != "eventTypeId"),
                    Vim.Field("fullFormattedMessage", Vim.ChildText(posted, "fullFormattedMessage") ?? Format(state, typeId, posted)),
                    posted.Elements().SkipWhile(e => e.Name.LocalName != "eventTypeId"));
                s_events.Add(ev);
                Console.WriteLine("  event {0} {1}: {2}", key, typeId ?? type, Vim.ChildText(ev, "fullFormattedMessage"));
                Posted?.Invoke(ev);
                return null;
            });

            soap.Add("CreateCollectorForEvents", call =>
            {
                XElement filter = call.Arg("filter");
                Func<List<XElement>> items = () => s_events.Where(e => Matches(e, filter)).ToList();
                return new[] { Vim.MoRef("returnval", TaskOperations.NewCollector(state, "EventHistoryCollector", items).Mo) };
            });
            HistoryCollector.Register(soap, TaskOperations.Collectors, state, "ReadNextEvents", "ReadPreviousEvents");
        }

        /// <summary>
        /// Whether an event passes an EventFilterSpec: time (begin, end), userName (userList), eventTypeId and type
        /// lists, and entity (the event's objectId or its vm, host, datacenter … references).
        /// </summary>
        private static bool Matches(XElement ev, XElement filter)
        {
            XElement time = Vim.Child(filter, "time");
            DateTime created = (DateTime)Vim.Child(ev, "createdTime");
            if ((Vim.Child(time, "beginTime") != null && created < (DateTime)Vim.Child(time, "beginTime"))
                || (Vim.Child(time, "endTime") != null && created > (DateTime)Vim.Child(time, "endTime")))
            {
                return false;
            }
            List<string> users = Vim.Children(Vim.Child(filter, "userName"), "userList").Select(u => u.Value).ToList();
            List<string> typeIds = Vim.Children(filter, "eventTypeId").Select(t => t.Value).ToList();
            List<string> types = Vim.Children(filter, "type").Select(t => t.Value).ToList();
            string type = (string)ev.Attribute(Vim.XsiType);
            string[] entity = Vim.ReadMoRef(Vim.Child(Vim.Child(filter, "entity"), "entity"));
            return (users.Count == 0 || users.Contains(Vim.ChildText(ev, "userName")))
                && (typeIds.Count == 0 || typeIds.Contains(Vim.ChildText(ev, "eventTypeId")) || typeIds.Contains(type))
                && (types.Count == 0 || types.Contains(type))
                && (entity == null || Vim.ChildText(ev, "objectId") == entity[1]
                    || ev.Elements().Any(e => e.Elements().Any(r => r.Attribute("type") != null && r.Value.Trim() == entity[1])));
        }

        private static string Format(VCenterState state, string typeId, XElement posted)
        {
            if (typeId == null)
            {
                return null;
            }
            Dictionary<string, string> arguments = Vim.Children(posted, "arguments").ToDictionary(a => Vim.ChildText(a, "key"), a => Vim.ChildText(a, "value"));
            string format = state.Extensions
                .SelectMany(x => Vim.Children(x, "resourceList"))
                .Where(r => Vim.ChildText(r, "locale") == "en")
                .SelectMany(r => Vim.Children(r, "data"))
                .Where(d => Vim.ChildText(d, "key") == typeId + ".fullFormat")
                .Select(d => Vim.ChildText(d, "value")).FirstOrDefault();
            if (format == null)
            {
                return typeId + string.Concat(arguments.Select(a => " " + a.Key + "=" + a.Value));
            }
            return Regex.Replace(format, @"\{([^}]+)\}", m => arguments.ContainsKey(m.Groups[1].Value) ? arguments[m.Groups[1].Value] : m.Value);
        }

        /// <summary>
        /// An argument element that stands on its own: the namespace prefixes declared above it in the request
        /// are declared on it, so prefixed xsi:type values (xsd:string) stay readable.
        /// </summary>
        public static XElement Detached(XElement argument)
        {
            if (argument == null)
            {
                return null;
            }
            var detached = new XElement(argument.Name, argument.Attributes(), argument.Nodes());
            foreach (XAttribute declaration in argument.Ancestors().SelectMany(a => a.Attributes()).Where(a => a.IsNamespaceDeclaration))
            {
                if (detached.Attribute(declaration.Name) == null)
                {
                    detached.Add(new XAttribute(declaration.Name, declaration.Value));
                }
            }
            return detached;
        }
    }
}
