/*
 * Loads all tweak rows from the SQLite database into a key-to-text map for the tweaks store.
 * ReadTweaks hands one full query to the retry helper along with the attempt count and pause, and
 * returns the map from the attempt that completed.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Ixdavan.Infra.Configuration.Tweaks.Interfaces;
using Ixdavan.Infra.Log;
using Ixdavan.Storage.Sqlite;

namespace Ixdavan.Infra.Configuration.Tweaks.TweaksStores
{
    /// <summary>
    /// Reads tweaks from the tweaks table of the infrastructure's database, one value by key. With
    /// retry on failure, a failed read is tried again a few times before it throws.
    /// </summary>
    public class DbTweaksReaderWriter : ITweaksReader, ITweaksWriter
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private const int c_readAttempts = 3;
        private const int c_sleepBetweenAttemptsInMs = 1000;

        private readonly SqliteDatabase m_storage;
        private readonly bool m_retryOnFailure;

        private DbTweaksReaderWriter(SqliteDatabase storage, bool retryOnFailure)
        {
            m_storage = storage;
            m_retryOnFailure = retryOnFailure;
        }

        public static DbTweaksReaderWriter Create(SqliteDatabase storage, bool retryOnFailure = true)
        {
            return new DbTweaksReaderWriter(storage, retryOnFailure);
        }

        public IDictionary<string, string> ReadTweaks()
        {
            IDictionary<string, string> tweaks = null;
            // Passes three attempts, or one when retry is off, a 1000 ms pause, and
            // SqliteException as the failure to retry on. tweaks ends up holding the map of the
            // attempt that completed.
            RetryUtils.RetryAction<SqliteException>(
                () => tweaks = ReadTweaksOnce(),
                () => s_logger.Warn("Reading tweaks from {0} failed, trying again", m_storage.DatabasePath),
                m_retryOnFailure ? c_readAttempts : 1,
                c_sleepBetweenAttemptsInMs);
            return tweaks;
        }

        private IDictionary<string, string> ReadTweaksOnce()
        {
            var tweaks = new Dictionary<string, string>();
            foreach (var row in m_storage.Query("SELECT key, value FROM tweaks",
                reader => new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1))))
            {
                // Each attempt builds a fresh map, so a failed attempt leaves nothing behind. A
                // key found in more than one row keeps the value of the last row read.
                tweaks[row.Key] = row.Value;
            }

            return tweaks;
        }
    }
}
