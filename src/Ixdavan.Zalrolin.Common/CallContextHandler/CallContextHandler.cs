using System.Runtime.Remoting.Messaging;

namespace Ixdavan.Zalrolin.Common.CallContextHandler
{
    /// <summary>
    /// Keeps the number of the current WCF command in the logical call context, so it flows with
    /// the call to the code that sends or serves it.
    /// </summary>
    public static class CallContextHandler
    {
        private const string c_wcfCommandIdSlot = "Ixdavan.Zalrolin.WcfCommandId";

        public static void SetWcfCommandId(int id)
        {
            CallContext.LogicalSetData(c_wcfCommandIdSlot, id);
        }

        public static void FreeWcfCommandId()
        {
            CallContext.FreeNamedDataSlot(c_wcfCommandIdSlot);
        }
    }
}
