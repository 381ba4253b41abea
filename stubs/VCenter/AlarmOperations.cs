// Stand-in for a vCenter server: the alarm manager (CreateAlarm, GetAlarm, GetAlarmState, RemoveAlarm, an alarm's
// info) with event alarms that posted events turn red or green.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// An alarm is its spec as the client sent it and the entity it is set on. Its state there starts gray; an
    /// EventAlarmExpression whose eventTypeId (and eventType, when not vim.event.EventEx/EventEx) a posted event
    /// has, sets that expression's status. The alarms the inventory file defines (&lt;alarm entity&gt;&lt;spec …/&gt;&lt;/alarm&gt;)
    /// are there from the start.
    /// </summary>
    internal static class AlarmOperations
    {
        private class Alarm
        {
            public ManagedObject Mo;
            public XElement Spec;
            public ManagedObject Entity;
            public DateTime Modified;
            public string User;
            public string Status = "gray";
            public DateTime StatusTime = DateTime.UtcNow;
        }

        private static readonly List<Alarm> s_alarms = new List<Alarm>();
        private static int s_next;

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            soap.Add("CreateAlarm", call =>
            {
                string[] entity = Vim.ReadMoRef(call.Arg("entity"));
                XElement spec = EventOperations.Detached(call.Arg("spec"));
                if (s_alarms.Any(a => Vim.ChildText(a.Spec, "name") == Vim.ChildText(spec, "name")))
                {
                    throw new VimFaultException("DuplicateName", "An alarm named '" + Vim.ChildText(spec, "name") + "' already exists.",
                        Vim.Field("name", Vim.ChildText(spec, "name")));
                }
                return new[] { Vim.MoRef("returnval", Add(state, state.Get(entity[0], entity[1]), spec, call.Session.UserName).Mo) };
            });
            soap.Add("RemoveAlarm", call =>
            {
                s_alarms.RemoveAll(a => a.Mo == call.This);
                state.Remove(call.This);
                return null;
            });
            soap.Add("GetAlarm", call => On(call, state).Select(a => Vim.MoRef("returnval", a.Mo)));
            // In this stub acknowledged is always false, unlike vCenter, where an alarm someone
            // acknowledged reports true.
            soap.Add("GetAlarmState", call => On(call, state).Select(a => Vim.Data("returnval", "AlarmState",
                Vim.Field("key", a.Mo.Value + "." + a.Entity.Value),
                Vim.MoRef("entity", a.Entity),
                Vim.MoRef("alarm", a.Mo),
                Vim.Field("overallStatus", a.Status),
                Vim.Field("time", a.StatusTime),
                Vim.Field("acknowledged", false))));

            EventOperations.Posted += ev => Evaluate(ev);

            XElement inventory = XDocument.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InventoryOperations.FileName)).Root;
            foreach (XElement defined in inventory.Elements(Vim.Ns + "alarm"))
            {
                Add(state, state.Get(null, (string)defined.Attribute("entity")), Vim.Child(defined, "spec"), "vpxd");
            }
        }

        private static Alarm Add(VCenterState state, ManagedObject entity, XElement spec, string user)
        {
            var alarm = new Alarm
            {
                Mo = state.Add(new ManagedObject("Alarm", "alarm-" + (++s_next), "ExtensibleManagedObject")),
                Spec = spec,
                Entity = entity,
                Modified = DateTime.UtcNow,
                User = user
            };
            alarm.Mo.Properties["info"] = session => Info(alarm, "val");
            s_alarms.Add(alarm);
            Console.WriteLine("  alarm {0} '{1}' on {2}", alarm.Mo.Value, Vim.ChildText(spec, "name"), alarm.Entity.Value);
            return alarm;
        }

        /// <summary>
        /// The alarms set on the call's entity (all of them when none is given).
        /// </summary>
        private static IEnumerable<Alarm> On(SoapCall call, VCenterState state)
        {
            string[] entity = Vim.ReadMoRef(call.Arg("entity"));
            return s_alarms.Where(a => entity == null || a.Entity.Value == entity[1]).ToList();
        }

        private static void Evaluate(XElement ev)
        {
            string typeId = Vim.ChildText(ev, "eventTypeId");
            string type = ((string)ev.Attribute(Vim.XsiType) ?? "").Split(':').Last();
            foreach (Alarm alarm in s_alarms.Where(a => Vim.ChildText(a.Spec, "enabled") != "false"))
            {
                foreach (XElement expression in alarm.Spec.Descendants().Where(e => Vim.Child(e, "eventTypeId") != null || Vim.Child(e, "eventType") != null))
                {
                    string expressionType = (Vim.ChildText(expression, "eventType") ?? "").Split('.').Last();
                    bool typeMatches = expressionType == "" || expressionType == "EventEx" || expressionType == type;
                    string expressionTypeId = Vim.ChildText(expression, "eventTypeId");
                    // In this stub any matching posted event sets the alarm's status, whatever
                    // entity the event concerns; vCenter triggers an alarm only for events on the
                    // entity it is set on or on that entity's descendants.
                    if (typeMatches && (expressionTypeId == null || expressionTypeId == typeId) && Vim.ChildText(expression, "status") != null)
                    {
                        alarm.Status = Vim.ChildText(expression, "status");
                        alarm.StatusTime = DateTime.UtcNow;
                        Console.WriteLine("  alarm {0} turned {1}", alarm.Mo.Value, alarm.Status);
                    }
                }
            }
        }

        /// <summary>
        /// The AlarmInfo: the spec's fields, then key, alarm, entity and the last change.
        /// </summary>
        private static XElement Info(Alarm alarm, string name)
        {
            // In this stub creationEventId is always 0, where vCenter gives the key of the event
            // that recorded the alarm's creation.
            return Vim.Data(name, "AlarmInfo",
                alarm.Spec.Attributes().Where(a => a.IsNamespaceDeclaration),
                alarm.Spec.Elements(),
                Vim.Field("key", alarm.Mo.Value),
                Vim.MoRef("alarm", alarm.Mo),
                Vim.MoRef("entity", alarm.Entity),
                Vim.Field("lastModifiedTime", alarm.Modified),
                Vim.Field("lastModifiedUser", alarm.User),
                Vim.Field("creationEventId", 0));
        }
    }
}
