using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.Backup.Target
{
    /// <summary>
    /// A repository cannot change while one of its backup jobs runs.
    /// </summary>
    [Serializable]
    public class BackupTargetHasRuningJobsException : IxdavanException
    {
        public BackupTargetHasRuningJobsException(string text) : base(text)
        {
        }

        public BackupTargetHasRuningJobsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
