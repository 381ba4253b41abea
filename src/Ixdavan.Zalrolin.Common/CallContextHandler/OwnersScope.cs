using System;
using System.Runtime.Remoting.Messaging;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Common.CallContextHandler
{
    /// <summary>
    /// Sets the owners the current call acts for until disposed; scopes nest, and disposing one
    /// restores the owners that were current before it.
    /// </summary>
    public class OwnersScope : IDisposable
    {
        private const string c_slotName = "Ixdavan.Zalrolin.OwnersScope";
        private readonly OwnersIdentifier m_previous;
        private bool m_disposed;

        public OwnersScope(OwnersIdentifier ownersIdentifier)
        {
            m_previous = Current;
            CallContext.LogicalSetData(c_slotName, ownersIdentifier);
        }

        /// <summary>
        /// The owners of the innermost open scope of this call, or null outside any scope.
        /// </summary>
        public static OwnersIdentifier Current => CallContext.LogicalGetData(c_slotName) as OwnersIdentifier;

        public void Dispose()
        {
            if (!m_disposed)
            {
                m_disposed = true;
                CallContext.LogicalSetData(c_slotName, m_previous);
            }
        }
    }
}
