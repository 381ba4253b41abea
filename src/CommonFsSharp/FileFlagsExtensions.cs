using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonFsSharp
{
    public static class FileFlagsExtensions
    {
        /// <summary>
        /// The names of the flags that are set, e.g. "Compressed", "Encrypted".
        /// </summary>
        public static IEnumerable<string> GetFlagNames(this FileFlags flags)
        {
            return Enum.GetValues(typeof(FileFlags)).Cast<FileFlags>()
                .Where(flag => flag != FileFlags.None && flags.HasFlag(flag))
                .Select(flag => flag.ToString());
        }
    }
}
