using System;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Called when a datastore refresh ends.
    /// </summary>
    public delegate void RefreshDatastoreCompletedHandler();
}
