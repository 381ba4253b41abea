/*
 * Declares undo-log calls on top of IPing. CreateUndoLog ties a key to a VPG and a peer site,
 * while erase and rollback need only that key.
 */
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.Transaction;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteUndoManager : IPing
    {
        void CreateUndoLog(UndoLogIdentifier key, ProtectionGroupIdentifier vpgId,
            SiteIdentifier peerSiteIdentifier);

        void EraseUndoLog(UndoLogIdentifier key);

        void RollbackSingleUndoLog(UndoLogIdentifier key);
    }
}
