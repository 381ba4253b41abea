/*
 * Overwrites index bytes starting 24 bytes past the logged offset, reusing UpdateIndex.Exec.
 */
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class UpdateIndexFileNameAllocation : UpdateIndex
	{
		public UpdateIndexFileNameAllocation(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			m_offsetInBuffer += 24;
		}
	}
}
