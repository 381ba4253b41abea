/*
 * Operations that keep command task records on a site: a record is added, then its progress,
 * cancellable flag and cancelling state change, and it is closed with a final state, end time and
 * reason. All local records can also be read back. The interface inherits Ping.
 */
using System;
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Commands.Record;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteCommandTaskInformationService : IPing
    {
        void AddCommandTaskRecord(CommandTaskRecord commandTaskRecord);
        void UpdateCommandTaskRecord(CommandTaskIdentifier taskId, int progress);
        void SetTaskCancellable(CommandTaskIdentifier taskId, bool isCancellable);
        void MarkAsCancelling(CommandTaskIdentifier taskId);
        void CloseCommandTaskRecord(CommandTaskIdentifier taskId, CommandTaskRecordState state, DateTime endTime, string completeReason);

        ICollection<CommandTaskRecord> GetAllLocalCommandTaskRecords();
    }
}
