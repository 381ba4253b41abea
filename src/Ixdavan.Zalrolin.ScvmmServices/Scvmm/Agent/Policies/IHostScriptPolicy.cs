namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies
{
    /// <summary>
    /// What scripts the product may run on the Hyper-V hosts; handed to the agent services.
    /// </summary>
    public interface IHostScriptPolicy
    {
    }
}
