/*
 * Decodes a symbolic link's substitute and print names as UTF-16 from the parsed path buffer,
 * using each name's byte offset and length, and classifies the target as full, absolute or
 * relative by the substitute name's first two characters.
 */
using System.Diagnostics;
using System.Text;

namespace NtfsSharp.Reparse.SymLinks
{
	[DebuggerDisplay("{Print} [{Subst}] ({Kind})")]
	internal class SymLinkTarget
	{
		public SymLinkTarget(SymLinkTargetKind kind, string subst, string print)
		{
			this.Kind = kind;
			this.Subst = subst;
			this.Print = print;
		}

		public SymLinkTargetKind Kind { get; }
		public string Subst { get; }
		public string Print { get; }

		public static explicit operator SymLinkTarget(SymlinkReparseData repData)
		{
			string substName = Encoding.Unicode.GetString(repData.PathBuffer,
				repData.SubstNameOffset, repData.SubstNameLength);
			string printName = Encoding.Unicode.GetString(repData.PathBuffer,
				repData.PrintNameOffset, repData.PrintNameLength);
			var kind = DetermineTargetKind(substName);
			return new SymLinkTarget(kind, substName, printName);
		}

		private static SymLinkTargetKind DetermineTargetKind(string subst)
		{
			//based on documentation: https://msdn.microsoft.com/en-us/library/windows/desktop/ff471497%28v=vs.85%29.aspx
			SymLinkTargetKind kind;
			// Traced cases: "\??\C:\x" and "\\server\share" are Full, "\Windows" is Absolute,
			// "C:\x" is Absolute, and "..\x" or an empty string are Relative.
			if (subst.Length > 0 && subst[0] == '\\')
			{
				if (subst.Length > 1 && (subst[1] == '?' || subst[1] == '\\')) //  \??\
				{
					kind = SymLinkTargetKind.Full;
				}
				else
				{
					kind = SymLinkTargetKind.Absolute;
				}
			}
			else
			{
				if (subst.Length > 1 && subst[1] == ':')
				{
					kind = SymLinkTargetKind.Absolute;
				}
				else
				{
					kind = SymLinkTargetKind.Relative;
				}
			}
			return kind;
		}
	}
}
