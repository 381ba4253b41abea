/*
 * Exception for a log operation that recovery cannot carry out. It records the redo and undo
 * operation types and the recovery pass, along with a message built from them. The constructors
 * that take none of these values leave all three at the enum default of zero. GetObjectData writes
 * the three values under the keys redoOp, undoOp and pass before the base data, and the
 * serialization constructor reads them back.
 */
using System;
using System.Runtime.Serialization;

namespace NtfsSharp.Journal
{
    [Serializable]
    internal class NotImplementedOpException : NotImplementedException
    {

        private LogOperationTypes m_undoOp;
        private LogOperationTypes m_redoOp;
        private RecoveryPass m_pass;


        /// <summary>
        /// The message names both operations and the pass, so the text alone identifies what was
        /// unsupported.
        /// </summary>
        internal NotImplementedOpException(LogOperationTypes redoOp, LogOperationTypes undoOp, RecoveryPass pass) : base(string.Format("NTFS log operation is not implemented. RedoOp: {0} UndoOp: {1} Pass: {2}", redoOp, undoOp, pass))
        {
            m_redoOp = redoOp;
            m_undoOp = undoOp;
            m_pass = pass;
        }


        public NotImplementedOpException()
        {
        }

        public NotImplementedOpException(string message) : base(message)
        {
        }

        public NotImplementedOpException(string message, Exception inner) : base(message, inner)
        {
        }

        protected NotImplementedOpException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_redoOp = (LogOperationTypes)info.GetInt32("redoOp");
            m_undoOp = (LogOperationTypes)info.GetInt32("undoOp");
            m_pass = (RecoveryPass)info.GetInt64("pass");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("undoOp", (int)m_undoOp);
            info.AddValue("redoOp", (int)m_redoOp);
            info.AddValue("pass", (int)m_pass);
            base.GetObjectData(info, context);
        }

        public LogOperationTypes RedoOp
        {
            get
            {
                return m_redoOp;
            }
        }

        public LogOperationTypes UndoOp
        {
            get
            {
                return m_undoOp;
            }
        }


        public RecoveryPass Pass
        {
            get { return m_pass;}
        }
    }
}
