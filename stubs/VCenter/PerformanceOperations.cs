// Stand-in for a vCenter server: the performance manager (QueryPerfCounter, QueryAvailablePerfMetric, QueryPerf) with
// samples of hosts and VMs made from their state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// The counters the stand-in keeps (id, group, name, unit, rollup) and their samples. A sample is taken every
    /// 20 seconds (the real-time interval; the historical intervals give one sample per interval): a powered-off VM or
    /// a host not connected and powered on gives 0; else the value follows the object's configuration (a VM's CPUs
    /// and memory, a host's VM count) and moves with the sample's time.
    /// </summary>
    internal static class PerformanceOperations
    {
        public const int RealTimeInterval = 20;

        private static readonly object[][] s_counters =
        {
            new object[] { 2, "cpu", "usage", "percent", "average" },
            new object[] { 6, "cpu", "usagemhz", "megaHertz", "average" },
            new object[] { 24, "mem", "usage", "percent", "average" },
            new object[] { 98, "mem", "consumed", "kiloBytes", "average" },
            new object[] { 125, "disk", "usage", "kiloBytesPerSecond", "average" },
            new object[] { 143, "net", "usage", "kiloBytesPerSecond", "average" },
        };

        /// <summary>
        /// The sampling periods of the historical intervals (past day, week, month, year).
        /// </summary>
        private static readonly int[] s_intervals = { 300, 1800, 7200, 86400 };

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            soap.Add("QueryPerfCounter", call =>
            {
                var ids = new HashSet<int>(call.Args("counterId").Select(e => int.Parse(e.Value)));
                return s_counters.Where(c => ids.Contains((int)c[0])).Select(c => Counter(c, "returnval")).ToList();
            });
            soap.Add("QueryAvailablePerfMetric", call =>
            {
                ManagedObject entity = Entity(state, call.Arg("entity"));
                Interval(call.ArgText("intervalId"));
                // Only the entity and intervalId are read, and beginTime and endTime are ignored.
                // Each counter is listed once with an empty instance, whereas vCenter also lists
                // the per-device instances of disk and net counters.
                return Measured(entity) ? s_counters.Select(c => MetricId("returnval", (int)c[0])).ToList() : new List<XElement>();
            });
            soap.Add("QueryPerf", call => call.Args("querySpec").Select(spec => Query(state, spec)).Where(m => m != null).ToList());
        }

        private static XElement Query(VCenterState state, XElement spec)
        {
            ManagedObject entity = Entity(state, Vim.Child(spec, "entity"));
            int interval = Interval(Vim.ChildText(spec, "intervalId"));
            List<int> counters = Vim.Children(spec, "metricId").Select(m => int.Parse(Vim.ChildText(m, "counterId"))).ToList();
            foreach (int counter in counters.Where(c => !s_counters.Any(k => (int)k[0] == c)))
            {
                throw new VimFaultException("InvalidArgument", "A specified parameter was not correct: querySpec.metricId (counter " + counter + ")",
                    Vim.Field("invalidProperty", "querySpec.metricId"));
            }
            if (!Measured(entity))
            {
                return null;
            }
            if (counters.Count == 0)
            {
                counters = s_counters.Select(c => (int)c[0]).ToList();
            }

            long step = TimeSpan.FromSeconds(interval).Ticks;
            DateTime end = Time(Vim.ChildText(spec, "endTime")) ?? DateTime.UtcNow;
            end = new DateTime(end.Ticks - end.Ticks % step, DateTimeKind.Utc);
            DateTime start = Time(Vim.ChildText(spec, "startTime")) ?? end.AddSeconds(-interval * (interval == RealTimeInterval ? 180 : 24));
            var times = new List<DateTime>();
            for (DateTime t = end; t > start; t = t.AddTicks(-step))
            {
                times.Insert(0, t);
            }
            string maxSample = Vim.ChildText(spec, "maxSample");
            // The sample limit applies to every interval here, where vCenter honors maxSample only
            // for real-time queries and ignores it for historical ones.
            if (maxSample != null)
            {
                times = times.Skip(Math.Max(times.Count - int.Parse(maxSample), 0)).ToList();
            }

            return Vim.Data("returnval", "PerfEntityMetric", Vim.MoRef("entity", entity),
                times.Select(t => Vim.Data("sampleInfo", "PerfSampleInfo", Vim.Field("timestamp", t), Vim.Field("interval", interval))),
                counters.Select(c => Vim.Data("value", "PerfMetricIntSeries", MetricId("id", c), times.Select(t => Vim.Field("value", Sample(state, entity, c, t, interval))))));
        }

        /// <summary>
        /// The value of a counter of the entity at a sample time.
        /// </summary>
        public static long Sample(VCenterState state, ManagedObject entity, int counter, DateTime time, int interval)
        {
            XElement runtime = entity.Properties["runtime"](null);
            bool running = entity.Type == "VirtualMachine"
                ? Vim.ChildText(runtime, "powerState") == "poweredOn"
                : Vim.ChildText(runtime, "connectionState") == "connected" && Vim.ChildText(runtime, "powerState") == "poweredOn";
            if (!running)
            {
                return 0;
            }
            int cpus;
            long memoryMb;
            if (entity.Type == "VirtualMachine")
            {
                XElement hardware = Vim.Child(entity.Properties["config"](null), "hardware");
                cpus = int.Parse(Vim.ChildText(hardware, "numCPU") ?? "2");
                memoryMb = long.Parse(Vim.ChildText(hardware, "memoryMB") ?? "4096");
            }
            else
            {
                int vms = entity.Properties["vm"](null).Elements().Count();
                cpus = 8 + 2 * vms;
                memoryMb = 65536;
            }
            long slot = time.Ticks / TimeSpan.FromSeconds(interval).Ticks;
            // These values are made up, where vCenter measures them: wave is the sample's slot mod
            // 10 (0 to 9), so cpu.usage runs 1000 to 3250 in hundredths of a percent, that is 10%
            // to 32.5%.
            int wave = (int)(slot % 10);
            switch (counter)
            {
                case 2: return 1000 + 250 * wave;
                case 6: return cpus * (200 + 50 * wave);
                case 24: return 3000 + 100 * wave;
                case 98: return memoryMb * 1024 * (30 + wave) / 100;
                case 125: return 100 * cpus + 10 * wave;
                default: return 50 + 5 * wave;
            }
        }

        private static XElement Counter(object[] counter, string name)
        {
            Func<string, string, XElement> description = (field, key) => Vim.Data(field, "ElementDescription", Vim.Field("label", key), Vim.Field("summary", key), Vim.Field("key", key));
            return Vim.Data(name, "PerfCounterInfo", Vim.Field("key", counter[0]), description("nameInfo", (string)counter[2]),
                description("groupInfo", (string)counter[1]), description("unitInfo", (string)counter[3]), Vim.Field("rollupType", counter[4]),
                Vim.Field("statsType", "rate"), Vim.Field("level", 1), Vim.Field("perDeviceLevel", 3));
        }

        private static XElement MetricId(string name, int counter)
        {
            return Vim.Data(name, "PerfMetricId", Vim.Field("counterId", counter), Vim.Field("instance", ""));
        }

        /// <summary>
        /// The entity of a query: a host or VM is measured; other entities exist but have no real-time metrics.
        /// </summary>
        private static ManagedObject Entity(VCenterState state, XElement reference)
        {
            string[] entity = Vim.ReadMoRef(reference) ?? throw VimFaultException.InvalidArgument("entity");
            return state.Get(entity[0], entity[1]);
        }

        private static bool Measured(ManagedObject entity)
        {
            return entity.Type == "VirtualMachine" || entity.Type == "HostSystem";
        }

        /// <summary>
        /// The interval asked (the real-time one when none): 20 seconds or a historical interval's sampling period.
        /// </summary>
        private static int Interval(string intervalId)
        {
            int interval = intervalId == null ? RealTimeInterval : int.Parse(intervalId);
            if (interval != RealTimeInterval && !s_intervals.Contains(interval))
            {
                throw new VimFaultException("InvalidArgument", "A specified parameter was not correct: intervalId", Vim.Field("invalidProperty", "intervalId"));
            }
            return interval;
        }

        private static DateTime? Time(string text)
        {
            return text == null ? (DateTime?)null : System.Xml.XmlConvert.ToDateTime(text, System.Xml.XmlDateTimeSerializationMode.Utc);
        }
    }
}
