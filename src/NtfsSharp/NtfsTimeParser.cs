using System;

namespace NtfsSharp
{
	public class NtfsTimeParser
	{
		const long fileTimeMin = 0L;
		// Max  windows Filetime as per https://docs.microsoft.com/en-us/windows/win32/sysinfo/file-times
		const long fileTimeMax = 2650467743999999999L;

		// Diff between filetime ticks (100 ns) and DateTime ticks (100 ns) is 1601.1.1 – 0001.1.1
		const long fileTimeOffset = 504911232000000000L;

		public static DateTime? FromFileTimeUtc(long fileTime)
		{
			// Out-of-range values, negatives included, give null instead of throwing.
			if ((fileTime < fileTimeMin) || (fileTime > fileTimeMax))
			{
				return null;
			}

			// Cannot overflow: max 2650467743999999999 plus 504911232000000000 is
			// 3155378975999999999, exactly DateTime.MaxValue ticks.
			var dotNetTicksSince1AD = fileTime + fileTimeOffset;
			var result = new DateTime(dotNetTicksSince1AD, DateTimeKind.Utc);
			return result;
		}
	}
}
