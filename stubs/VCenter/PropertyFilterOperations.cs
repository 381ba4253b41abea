// Stand-in for a vCenter server: property collectors of a session (CreatePropertyCollector, DestroyPropertyCollector)
// and property filters with their updates (CreateFilter, DestroyPropertyFilter, CheckForUpdates, WaitForUpdates,
// CancelWaitForUpdates).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A filter keeps the values it last reported (object, then property path, then the value's XML); an update is
    /// the difference between that and what its spec reads now: objects that entered, left or changed, with the
    /// changed properties (assign, or remove when unset). A collector's update version counts its reports.
    /// </summary>
    internal static class PropertyFilterOperations
    {
        private class Collector
        {
            public ManagedObject Mo;
            public List<Filter> Filters = new List<Filter>();
            public int Version;
            public bool Cancelled;
        }

        private class Filter
        {
            public ManagedObject Mo;
            public XElement Spec;
            /// <summary>
            /// PartialUpdates is only stored and shown as the filter's partialUpdates property, and
            /// a change always reports the whole value of the property named in the spec; vCenter
            /// does that only when partialUpdates is false, and reports just the nested change when
            /// it is true.
            /// </summary>
            public bool PartialUpdates;
            public Dictionary<string, Dictionary<string, XElement>> Reported = new Dictionary<string, Dictionary<string, XElement>>();
        }

        private static readonly Dictionary<string, Collector> s_collectors = new Dictionary<string, Collector>();
        private static int s_next;

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            soap.Add("CreatePropertyCollector", call => new[] { Vim.MoRef("returnval", NewCollector(state).Mo) });
            soap.Add("DestroyPropertyCollector", call =>
            {
                Collector collector = CollectorOf(call.This, state);
                collector.Filters.ForEach(f => state.Remove(f.Mo));
                s_collectors.Remove(collector.Mo.Value);
                state.Remove(collector.Mo);
                return null;
            });

            soap.Add("CreateFilter", call =>
            {
                Collector collector = CollectorOf(call.This, state);
                var filter = new Filter
                {
                    Mo = state.Add(new ManagedObject("PropertyFilter", "session[" + Guid.NewGuid() + "]" + (++s_next))),
                    Spec = call.Arg("spec"),
                    PartialUpdates = call.ArgText("partialUpdates") == "true"
                };
                PropertyCollectorOperations.Objects(filter.Spec, state);
                filter.Mo.Properties["spec"] = session => Vim.Rename(filter.Spec, "val");
                filter.Mo.Properties["partialUpdates"] = session => Vim.Typed("val", "xsd:boolean", filter.PartialUpdates);
                collector.Filters.Add(filter);
                return new[] { Vim.MoRef("returnval", filter.Mo) };
            });
            soap.Add("DestroyPropertyFilter", call =>
            {
                foreach (Collector collector in s_collectors.Values)
                {
                    collector.Filters.RemoveAll(f => f.Mo == call.This);
                }
                state.Remove(call.This);
                return null;
            });

            soap.Add("CheckForUpdates", call => Updates(call, state, 0));
            soap.Add("WaitForUpdates", call => Updates(call, state, -1));
            soap.Add("CancelWaitForUpdates", call =>
            {
                CollectorOf(call.This, state).Cancelled = true;
                Monitor.PulseAll(state.SyncRoot);
                return null;
            });
        }

        /// <summary>
        /// The collector of that object (the service's own property collector, or one a session made).
        /// </summary>
        private static Collector CollectorOf(ManagedObject mo, VCenterState state)
        {
            Collector collector;
            if (!s_collectors.TryGetValue(mo.Value, out collector))
            {
                collector = new Collector { Mo = mo };
                s_collectors[mo.Value] = collector;
            }
            return collector;
        }

        private static Collector NewCollector(VCenterState state)
        {
            var mo = state.Add(new ManagedObject("PropertyCollector", "session[" + Guid.NewGuid() + "]" + (++s_next)));
            mo.Properties["filter"] = session => Vim.ArrayOf("val", "ManagedObjectReference",
                s_collectors[mo.Value].Filters.Select(f => Vim.MoRef("ManagedObjectReference", f.Mo)).ToList());
            return CollectorOf(mo, state);
        }

        /// <summary>
        /// The UpdateSet since the version given: waits (releasing the state to other calls) up to the time given
        /// (-1 without limit) for a change; null when none came (CheckForUpdates). A version the collector did not
        /// give is an InvalidCollectorVersion fault; a cancelled wait a RequestCanceled fault.
        /// </summary>
        private static XElement[] Updates(SoapCall call, VCenterState state, int waitInMilliseconds)
        {
            Collector collector = CollectorOf(call.This, state);
            string version = call.ArgText("version");
            int asked;
            if (!string.IsNullOrEmpty(version) && (!int.TryParse(version, out asked) || asked > collector.Version))
            {
                throw new VimFaultException("InvalidCollectorVersion", "The collector version '" + version + "' is not valid.");
            }
            if (string.IsNullOrEmpty(version))
            {
                collector.Filters.ForEach(f => f.Reported.Clear());
            }

            collector.Cancelled = false;
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(Math.Max(waitInMilliseconds, 0));
            while (true)
            {
                List<XElement> filterSet = collector.Filters.Select(f => FilterUpdate(f, state, call.Session)).Where(u => u != null).ToList();
                if (filterSet.Count > 0)
                {
                    collector.Version++;
                    return new[] { Vim.Data("returnval", "UpdateSet", Vim.Field("version", collector.Version), filterSet) };
                }
                if (collector.Cancelled)
                {
                    collector.Cancelled = false;
                    throw new VimFaultException("RequestCanceled", "The request was canceled by the user.");
                }
                if (waitInMilliseconds >= 0 && DateTime.UtcNow >= deadline)
                {
                    return null;
                }
                Monitor.Wait(state.SyncRoot, 100);
            }
        }

        private static XElement FilterUpdate(Filter filter, VCenterState state, Session session)
        {
            var now = new Dictionary<string, Dictionary<string, XElement>>();
            List<XElement> propSpecs = Vim.Children(filter.Spec, "propSet").ToList();
            foreach (ManagedObject mo in SafeObjects(filter.Spec, state))
            {
                XElement content = PropertyCollectorOperations.ObjectContent(mo, propSpecs, session);
                if (content != null)
                {
                    now[mo.Type + ":" + mo.Value] = Vim.Children(content, "propSet").ToDictionary(p => Vim.ChildText(p, "name"), p => Vim.Child(p, "val"));
                }
            }

            var objectSet = new List<XElement>();
            foreach (KeyValuePair<string, Dictionary<string, XElement>> pair in now)
            {
                Dictionary<string, XElement> before;
                bool entered = !filter.Reported.TryGetValue(pair.Key, out before);
                before = before ?? new Dictionary<string, XElement>();
                var changes = new List<XElement>();
                foreach (KeyValuePair<string, XElement> property in pair.Value)
                {
                    XElement old;
                    if (!before.TryGetValue(property.Key, out old) || old.ToString() != property.Value.ToString())
                    {
                        changes.Add(Vim.Data("changeSet", "PropertyChange", Vim.Field("name", property.Key), Vim.Field("op", "assign"), property.Value));
                    }
                }
                changes.AddRange(before.Keys.Where(k => !pair.Value.ContainsKey(k))
                    .Select(k => Vim.Data("changeSet", "PropertyChange", Vim.Field("name", k), Vim.Field("op", "remove"))));
                if (entered || changes.Count > 0)
                {
                    objectSet.Add(Vim.Data("objectSet", "ObjectUpdate", Vim.Field("kind", entered ? "enter" : "modify"), MoRef(pair.Key), changes));
                }
            }
            objectSet.AddRange(filter.Reported.Keys.Where(k => !now.ContainsKey(k))
                .Select(k => Vim.Data("objectSet", "ObjectUpdate", Vim.Field("kind", "leave"), MoRef(k))));

            filter.Reported = now;
            return objectSet.Count == 0 ? null : Vim.Data("filterSet", "PropertyFilterUpdate", Vim.MoRef("filter", filter.Mo), objectSet);
        }

        /// <summary>
        /// The reference of a "type:value" key.
        /// </summary>
        private static XElement MoRef(string key)
        {
            int colon = key.IndexOf(':');
            return Vim.MoRef("obj", key.Substring(0, colon), key.Substring(colon + 1));
        }

        /// <summary>
        /// The filter's objects; one since deleted leaves the filter's objects.
        /// </summary>
        private static List<ManagedObject> SafeObjects(XElement spec, VCenterState state)
        {
            try
            {
                return PropertyCollectorOperations.Objects(spec, state);
            }
            catch (VimFaultException)
            {
                return new List<ManagedObject>();
            }
        }
    }
}
