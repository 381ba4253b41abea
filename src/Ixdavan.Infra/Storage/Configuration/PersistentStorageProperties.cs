using System;
using System.IO;

namespace Ixdavan.Infra.Storage.Configuration
{
    /// <summary>
    /// Storage properties kept in a plain settings file beside the program: one key=value a line,
    /// '#' starts a comment, and the key "database" names the database file (relative to the
    /// program's folder unless rooted).
    /// </summary>
    public class PersistentStorageProperties : IStorageProperties
    {
        public const string SettingsFileName = "storage.txt";
        public const string DefaultDatabaseFileName = "zalrolin.db";
        private const string c_databaseKey = "database";

        public PersistentStorageProperties(string databasePath)
        {
            DatabasePath = databasePath;
        }

        public string DatabasePath { get; }

        /// <summary>
        /// Reads the settings file beside the program; a missing file or key gives the default
        /// database in the program's folder.
        /// </summary>
        public static PersistentStorageProperties Read()
        {
            string programDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string databasePath = DefaultDatabaseFileName;
            string settingsPath = Path.Combine(programDirectory, SettingsFileName);

            if (File.Exists(settingsPath))
            {
                foreach (var rawLine in File.ReadAllLines(settingsPath))
                {
                    var line = rawLine.Trim();
                    int separator = line.IndexOf('=');
                    if (line.Length == 0 || line.StartsWith("#") || separator <= 0)
                    {
                        continue;
                    }

                    if (line.Substring(0, separator).Trim() == c_databaseKey)
                    {
                        databasePath = line.Substring(separator + 1).Trim();
                    }
                }
            }

            return new PersistentStorageProperties(Path.Combine(programDirectory, databasePath));
        }
    }
}
