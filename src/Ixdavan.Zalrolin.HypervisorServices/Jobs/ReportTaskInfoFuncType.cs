using System;

namespace Ixdavan.Zalrolin.HypervisorServices.Jobs
{
    /// <summary>
    /// Reports the progress of a hypervisor task.
    /// </summary>
    public delegate void ReportTaskInfoFuncType();
}
