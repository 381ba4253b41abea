namespace Ixdavan.Zalrolin.Common.Commands
{
    /// <summary>
    /// The product's commands as vCenter extension tasks.
    /// </summary>
    public static class ExtensionTask
    {
    }
}
