/*
 * Builds the tweak map from a copy of the given defaults, then the main file, then the extension
 * file, each layer overwriting keys the earlier ones set. Every ReadTweaks call rereads the files
 * from disk, so edits are picked up on the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixdavan.Infra.Configuration.Tweaks.Interfaces;

namespace Ixdavan.Infra.Configuration.Tweaks.TweaksStores
{
    /// <summary>
    /// Reads tweaks from text files of one "key=value" a line; blank lines and lines starting with
    /// '#' are skipped. The extension file, when there, overrides the main file, which overrides
    /// the given defaults. A missing file contributes nothing.
    /// </summary>
    public class FileTweaksReaderWriter : ITweaksReader, ITweaksWriter
    {
        private readonly string m_tweaksFilePath;
        private readonly string m_tweaksExtensionFilePath;
        private readonly IDictionary<string, string> m_defaults;

        private FileTweaksReaderWriter(string tweaksFilePath, string tweaksExtensionFilePath, IDictionary<string, string> defaults)
        {
            m_tweaksFilePath = tweaksFilePath;
            m_tweaksExtensionFilePath = tweaksExtensionFilePath;
            m_defaults = defaults;
        }

        public static FileTweaksReaderWriter Create(string tweaksFilePath, string tweaksExtensionFilePath, IDictionary<string, string> defaults)
        {
            return new FileTweaksReaderWriter(tweaksFilePath, tweaksExtensionFilePath, defaults);
        }

        public IDictionary<string, string> ReadTweaks()
        {
            // Copied so that reading never changes the defaults held across calls.
            var tweaks = m_defaults == null ? new Dictionary<string, string>() : new Dictionary<string, string>(m_defaults);
            ReadFile(m_tweaksFilePath, tweaks);
            ReadFile(m_tweaksExtensionFilePath, tweaks);
            return tweaks;
        }

        private static void ReadFile(string path, IDictionary<string, string> tweaks)
        {
            // A null or empty path, or a file that is not there, adds nothing.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(path))
            {
                string trimmed = line.Trim();
                int separator = trimmed.IndexOf('=');
                // A separator at position 0 means an empty key, so lines like "=5" are skipped, as
                // are lines with no '=' at all.
                if (trimmed.Length == 0 || trimmed.StartsWith("#", StringComparison.Ordinal) || separator <= 0)
                {
                    continue;
                }

                // Split at the first '=', so "a = b=c" gives key "a" and value "b=c". A later line
                // for the same key replaces the earlier one.
                tweaks[trimmed.Substring(0, separator).Trim()] = trimmed.Substring(separator + 1).Trim();
            }
        }
    }
}
