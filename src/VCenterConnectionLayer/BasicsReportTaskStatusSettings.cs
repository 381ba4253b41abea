/*
 * Holds a TaskInfo status callback and a poll interval, in milliseconds, for reporting task
 * status.
 */
using Vim25Api;

namespace VCenterConnectionLayer
{
    public class BasicsReportTaskStatusSettings
    {
        public delegate void ReportStatusFuncType(TaskInfo taskInfo);
        public ReportStatusFuncType ReportStatusFunc { get; set; }
        public int PollIntervalMs { get; set; }
    }
}
