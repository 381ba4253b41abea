// Stand-in for a vCenter server: tasks (CreateTask, SetTaskState, SetTaskDescription, UpdateProgress, CancelTask, the
// task's info), the task manager's recentTask, and task history collectors (CreateCollectorForTasks, ReadNextTasks,
// ReadPreviousTasks, SetCollectorPageSize, RewindCollector, DestroyCollector, latestPage), whose
// paging event history collectors share.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A task of the stand-in: its TaskInfo fields, kept as the vim25 XML the calls set.
    /// </summary>
    internal class TaskState
    {
        public ManagedObject Mo;
        public string Key;
        public string DescriptionId;
        public string[] Entity;
        public string EntityName;
        public string State = "queued";
        public bool Cancelled;
        public bool Cancelable;
        public XElement Error;
        public XElement Result;
        public XElement Description;
        public int? Progress;
        public string InitiatedBy;
        public string ParentTaskKey;
        public DateTime QueueTime = DateTime.UtcNow;
        public DateTime? StartTime;
        public DateTime? CompleteTime;
        public int EventChainId;

        public bool Ended => State == "success" || State == "error";

        public XElement Info(string name)
        {
            return Vim.Data(name, "TaskInfo",
                Vim.Field("key", Key),
                Vim.MoRef("task", Mo),
                Description == null ? null : Vim.Rename(Description, "description"),
                Vim.Field("descriptionId", DescriptionId),
                Entity == null ? null : Vim.MoRef("entity", Entity[0], Entity[1]),
                Vim.Field("entityName", EntityName),
                Vim.Field("state", State),
                Vim.Field("cancelled", Cancelled),
                Vim.Field("cancelable", Cancelable),
                Error == null ? null : Vim.Rename(Error, "error"),
                Result == null ? null : Vim.Rename(Result, "result"),
                Vim.Field("progress", Progress),
                Vim.Data("reason", InitiatedBy == null ? "TaskReasonUser" : "TaskReasonSystem", InitiatedBy == null ? Vim.Field("userName", "") : null),
                Vim.Field("queueTime", QueueTime),
                Vim.Field("startTime", StartTime),
                Vim.Field("completeTime", CompleteTime),
                Vim.Field("eventChainId", EventChainId),
                Vim.Field("parentTaskKey", ParentTaskKey));
        }
    }

    /// <summary>
    /// A history collector over a list the state keeps (tasks or events), filtered when made: it reads forward from
    /// its position (ReadNext) or back from it (ReadPrevious). It starts past its items; Rewind goes to the first,
    /// Reset to the last page. latestPage is the last pageSize items (10 unless set).
    /// </summary>
    internal class HistoryCollector
    {
        public ManagedObject Mo;
        public Func<List<XElement>> Items;
        public int PageSize = 10;
        public int Position;

        public XElement[] ReadNext(int max)
        {
            List<XElement> items = Items();
            XElement[] page = items.Skip(Position).Take(Math.Max(max, 0)).ToArray();
            Position += page.Length;
            return page.Length == 0 ? null : page;
        }

        public XElement[] ReadPrevious(int max)
        {
            List<XElement> items = Items();
            int start = Math.Max(Math.Min(Position, items.Count) - Math.Max(max, 0), 0);
            XElement[] page = items.Skip(start).Take(Math.Min(Position, items.Count) - start).ToArray();
            Position = start;
            return page.Length == 0 ? null : page;
        }

        public void Reset()
        {
            Position = Items().Count;
        }

        public IEnumerable<XElement> LatestPage()
        {
            List<XElement> items = Items();
            return items.Skip(Math.Max(items.Count - PageSize, 0));
        }

        /// <summary>
        /// Adds the collector operations for collectors of this kind (by the object types), with the item element's name.
        /// </summary>
        public static void Register(SoapEndpoint soap, Dictionary<string, HistoryCollector> collectors, VCenterState state, string readNext, string readPrevious)
        {
            Func<SoapCall, HistoryCollector> of = call => collectors[call.This.Value];
            soap.Add(readNext, call => of(call).ReadNext((int)call.Arg("maxCount")));
            soap.Add(readPrevious, call => of(call).ReadPrevious((int)call.Arg("maxCount")));
        }
    }

    internal static class TaskOperations
    {
        private static readonly List<TaskState> s_tasks = new List<TaskState>();
        private static readonly Dictionary<string, HistoryCollector> s_collectors = new Dictionary<string, HistoryCollector>();
        private static int s_next;

        /// <summary>
        /// The history collectors of tasks and events by their object's value (the collector operations look here).
        /// </summary>
        public static Dictionary<string, HistoryCollector> Collectors => s_collectors;

        /// <summary>
        /// The tasks that are not ended or ended in the last ten minutes, of the entity given (all when null).
        /// </summary>
        public static IEnumerable<ManagedObject> RecentTasks(ManagedObject entity)
        {
            return s_tasks.Where(t => (!t.Ended || t.CompleteTime > DateTime.UtcNow.AddMinutes(-10)) && (entity == null || t.Entity[1] == entity.Value))
                .Select(t => t.Mo).ToList();
        }

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            ManagedObject taskManager = state.ByField("taskManager");
            taskManager.Properties["recentTask"] = session => Vim.ArrayOf("val", "ManagedObjectReference", RecentTasks(null).Select(t => Vim.MoRef("ManagedObjectReference", t)).ToList());

            soap.Add("CreateTask", call =>
            {
                string[] entity = Vim.ReadMoRef(call.Arg("obj"));
                TaskState task = Create(state, state.Get(entity[0], entity[1]), call.ArgText("taskTypeId"), call.ArgText("cancelable") == "true");
                task.InitiatedBy = call.ArgText("initiatedBy");
                task.ParentTaskKey = call.ArgText("parentTaskKey");
                return new[] { task.Info("returnval") };
            });
            soap.Add("SetTaskState", call =>
            {
                TaskState task = Of(call.This);
                string newState = call.ArgText("state");
                XElement fault = call.Arg("fault");
                if (newState == "error" && fault == null)
                {
                    throw VimFaultException.InvalidArgument("fault");
                }
                SetState(state, task, newState, call.Arg("result"), fault);
                return null;
            });
            soap.Add("SetTaskDescription", call =>
            {
                Of(call.This).Description = call.Arg("description");
                return null;
            });
            soap.Add("UpdateProgress", call =>
            {
                TaskState task = Of(call.This);
                if (task.State != "running")
                {
                    throw new VimFaultException("OutOfBounds", "The task is not running.", Vim.Field("argumentName", "percentDone"));
                }
                task.Progress = (int)call.Arg("percentDone");
                return null;
            });
            soap.Add("CancelTask", call =>
            {
                TaskState task = Of(call.This);
                if (!task.Cancelable || task.Ended)
                {
                    throw new VimFaultException("InvalidState", "The task cannot be cancelled in its current state.");
                }
                task.Cancelled = true;
                SetState(state, task, "error", null, Fault("RequestCanceled", "The task was canceled by a user."));
                return null;
            });

            soap.Add("CreateCollectorForTasks", call =>
            {
                XElement filter = call.Arg("filter");
                var states = Vim.Children(filter, "state").Select(s => s.Value).ToList();
                var entity = Vim.ReadMoRef(Vim.Child(Vim.Child(filter, "entity"), "entity"));
                Func<List<XElement>> items = () => s_tasks
                    .Where(t => states.Count == 0 || states.Contains(t.State))
                    .Where(t => entity == null || (t.Entity != null && t.Entity[1] == entity[1]))
                    .Select(t => t.Info("TaskInfo")).ToList();
                return new[] { Vim.MoRef("returnval", NewCollector(state, "TaskHistoryCollector", items).Mo) };
            });
            HistoryCollector.Register(soap, s_collectors, state, "ReadNextTasks", "ReadPreviousTasks");
            soap.Add("SetCollectorPageSize", call =>
            {
                s_collectors[call.This.Value].PageSize = (int)call.Arg("maxCount");
                return null;
            });
            soap.Add("RewindCollector", call =>
            {
                s_collectors[call.This.Value].Position = 0;
                return null;
            });
            soap.Add("DestroyCollector", call =>
            {
                s_collectors.Remove(call.This.Value);
                state.Remove(call.This);
                return null;
            });
        }

        /// <summary>
        /// A new collector object of that type over those items, positioned past them.
        /// </summary>
        public static HistoryCollector NewCollector(VCenterState state, string type, Func<List<XElement>> items)
        {
            var collector = new HistoryCollector { Mo = state.Add(new ManagedObject(type, "session[" + Guid.NewGuid() + "]" + (++s_next), "HistoryCollector")), Items = items };
            collector.Reset();
            collector.Mo.Properties["latestPage"] = session => Vim.ArrayOf("val", type == "TaskHistoryCollector" ? "TaskInfo" : "Event", collector.LatestPage().ToList());
            s_collectors[collector.Mo.Value] = collector;
            return collector;
        }

        /// <summary>
        /// A new queued task on the entity (for the stand-in's own long operations as for CreateTask).
        /// </summary>
        public static TaskState Create(VCenterState state, ManagedObject entity, string descriptionId, bool cancelable)
        {
            int number = ++s_next;
            var task = new TaskState
            {
                Mo = state.Add(new ManagedObject("Task", "task-" + number, "ExtensibleManagedObject")),
                Key = "task-" + number,
                DescriptionId = descriptionId,
                Entity = new[] { entity.Type, entity.Value },
                EntityName = Name(entity),
                Cancelable = cancelable,
                EventChainId = number
            };
            task.Mo.Properties["info"] = session => task.Info("val");
            s_tasks.Add(task);
            Console.WriteLine("  task {0} ({1}) on {2}", task.Key, descriptionId, entity.Value);
            return task;
        }

        /// <summary>
        /// Moves a task to a state: running sets its start, success or error its end (with the result or fault).
        /// An ended task stays as it ended (InvalidState).
        /// </summary>
        public static void SetState(VCenterState state, TaskState task, string newState, XElement result, XElement fault)
        {
            if (task.Ended)
            {
                throw new VimFaultException("InvalidState", "The task " + task.Key + " has already ended.");
            }
            task.State = newState;
            DateTime now = DateTime.UtcNow;
            task.StartTime = task.StartTime ?? (newState == "queued" ? (DateTime?)null : now);
            if (task.Ended)
            {
                task.CompleteTime = now;
                task.Result = newState == "success" ? result : null;
                task.Error = newState == "error" ? fault : null;
                task.Progress = newState == "success" ? 100 : task.Progress;
            }
            Console.WriteLine("  task {0} {1}", task.Key, newState);
            Monitor.PulseAll(state.SyncRoot);
        }

        /// <summary>
        /// A LocalizedMethodFault of that fault type.
        /// </summary>
        public static XElement Fault(string faultType, string message)
        {
            return Vim.Data("fault", "LocalizedMethodFault", Vim.Data("fault", faultType), Vim.Field("localizedMessage", message));
        }

        private static TaskState Of(ManagedObject mo)
        {
            return s_tasks.First(t => t.Mo == mo);
        }

        private static string Name(ManagedObject entity)
        {
            Func<Session, XElement> getter;
            return entity.Properties.TryGetValue("name", out getter) ? getter(null)?.Value : null;
        }
    }
}
