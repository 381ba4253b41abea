/*
 * Reports upload progress for an HTTP NFC lease, given as a managed object reference. Each Update
 * call adds the newly written bytes to a running total, turns the total into a whole percent of
 * the expected size and sends it through the basics interface. It also logs progress in steps of
 * five percent.
 */
using Ixdavan.Infra;
using Ixdavan.Infra.Log;

namespace VCenterConnectionLayer
{
    internal class OvfLeaseUpdater
    {
        private readonly IBasics m_basics;
        private readonly Vim25Api.ManagedObjectReference m_httpNfcLeaseMor;
        private readonly long m_totalBytesToCopy;
        private long m_totalBytesWritten;
        private int m_percentFinished;

        private const int LOG_PERCENT_JUMPS = 5;
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public OvfLeaseUpdater(IBasics basics, Vim25Api.ManagedObjectReference httpNfcLeaseMor, long totalBytesToCopy)
        {
            m_basics = basics;
            m_httpNfcLeaseMor = httpNfcLeaseMor;
            m_totalBytesToCopy = totalBytesToCopy;
            m_totalBytesWritten = 0;
            m_percentFinished = 0;
        }

        public void Update(long bytesWritten)
        {
            m_totalBytesWritten += bytesWritten;
            // The cast truncates, so 999 of 1000 bytes gives 99, not 100.
            var percent = (int)(m_totalBytesWritten / (double)m_totalBytesToCopy * 100);

            // For example, 1005 of 1000 bytes gives 100.5, which truncates to 100 and is sent as
            // 99. Only an exact byte match reports 100.
            if (percent == 100 && m_totalBytesWritten != m_totalBytesToCopy)
            {
                percent = 99; // Be able to recover from the progress 100, if an exception occurs
                s_logger.Info("percent == 100 && m_totalBytesWritten != m_totalBytesToCopy -> send percent = 99 to HttpNfcLeaseProgress");
            }

            m_basics.HttpNfcLeaseProgress(m_httpNfcLeaseMor, percent);

            // Only multiples of five above the last logged value are logged. A jump from 3 to 7
            // logs nothing, and the next log comes at 10.
            if (percent > m_percentFinished && (percent % LOG_PERCENT_JUMPS) == 0)
            {
                m_percentFinished = percent;
                s_logger.Info("finished {0}%", percent);
            }
        }
    }
}
