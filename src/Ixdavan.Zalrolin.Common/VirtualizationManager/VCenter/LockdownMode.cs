namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The lockdown mode of an ESX host.
    /// </summary>
    public enum LockdownMode
    {
        Disabled,
        Normal,
        Strict
    }
}
