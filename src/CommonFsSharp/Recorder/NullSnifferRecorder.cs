/*
 * Sniffer recorder whose DumpContent call performs no work at all.
 */
using CommonFsSharp.Interfaces;
using CommonFsSharp.Util;

namespace CommonFsSharp.Recorder
{
	public class NullSnifferRecorder : ISnifferRecorder
	{
		public void DumpContent()
		{
		}
	}
}
