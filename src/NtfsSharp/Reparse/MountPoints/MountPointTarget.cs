/*
 * Decodes a mount point's substitute and print names as UTF-16 from the parsed path buffer, using
 * each name's byte offset and byte length; e.g. offset 0 and length 12 yields a six-character
 * name.
 */
using System.Diagnostics;
using System.Text;

namespace NtfsSharp.Reparse.MountPoints
{
	[DebuggerDisplay("{Print} [{Subst}]")]
	internal class MountPointTarget
	{
		public MountPointTarget(string subst, string print)
		{
			Subst = subst;
			Print = print;
		}

		public string Subst { get; }
		public string Print { get; }

		public static explicit operator MountPointTarget(MountPointReparseData repData)
		{
			string substName = Encoding.Unicode.GetString(repData.PathBuffer,
				repData.SubstNameOffset, repData.SubstNameLength);
			string printName = Encoding.Unicode.GetString(repData.PathBuffer,
				repData.PrintNameOffset, repData.PrintNameLength);

			return new MountPointTarget(substName, printName);
		}
	}
}
