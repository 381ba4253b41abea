using System;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// A task the product started on the hypervisor manager: its task id and when it was seen.
    /// </summary>
    public class IxdavanHypervisorTask
    {
        public IxdavanHypervisorTask(string taskId, DateTime created)
        {
            TaskId = taskId;
            Created = created;
        }

        public string TaskId { get; private set; }
        public DateTime Created { get; private set; }
    }
}
