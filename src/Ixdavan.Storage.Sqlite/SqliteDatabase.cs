/*
 * Wraps one SQLite file: every call opens a fresh connection, and the first open on the instance
 * runs the schema statements. SQL runs either as a single statement in its own transaction or
 * inside InTransaction, which commits only when the caller's action returns. Repositories call the
 * instance methods for single statements and pass lambdas to InTransaction when several statements
 * must succeed or fail together, using the static Execute and Query on the connection they are
 * handed. Items are stored as data-contract XML written by Serialize and read by Deserialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Mono.Data.Sqlite;
using Ixdavan.Infra.Log;

namespace Ixdavan.Storage.Sqlite
{
    /// <summary>
    /// One SQLite database file: creates its tables on first use and runs parameterized commands,
    /// each on a connection of its own. Items are kept as data-contract XML beside the columns
    /// they are looked up by.
    /// </summary>
    public class SqliteDatabase
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private readonly string m_connectionString;
        private readonly string[] m_schema;
        private readonly object m_lock = new object();
        /// <summary>
        /// Set only after the schema statements commit, and guarded by m_lock, so concurrent first
        /// opens run the statements once per instance.
        /// </summary>
        private bool m_isSchemaCreated;

        public SqliteDatabase(string databasePath, string[] schema)
        {
            DatabasePath = databasePath;
            m_schema = schema;
            m_connectionString = new SqliteConnectionStringBuilder { DataSource = databasePath, Version = 3 }.ConnectionString;
        }

        public string DatabasePath { get; }

        /// <summary>
        /// Runs the action on an open connection inside one transaction, committed when the action
        /// returns.
        /// </summary>
        public T InTransaction<T>(Func<SqliteConnection, T> action)
        {
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                // If the action throws, Commit is skipped and disposing the transaction rolls back
                // what the action wrote.
                T result = action(connection);
                transaction.Commit();
                return result;
            }
        }

        public void InTransaction(Action<SqliteConnection> action)
        {
            InTransaction(connection =>
            {
                action(connection);
                // The dummy result lets the action-only form reuse the generic overload.
                return 0;
            });
        }

        public int Execute(string sql, params object[] parameters)
        {
            // Even a single statement runs in its own transaction, so it is committed by the time
            // Execute returns.
            return InTransaction(connection => Execute(connection, sql, parameters));
        }

        public List<T> Query<T>(string sql, Func<SqliteDataReader, T> read, params object[] parameters)
        {
            using (var connection = Open())
            {
                return Query(connection, sql, read, parameters);
            }
        }

        /// <summary>
        /// Parameters are given as name, value pairs.
        /// </summary>
        public static int Execute(SqliteConnection connection, string sql, params object[] parameters)
        {
            using (var command = CreateCommand(connection, sql, parameters))
            {
                // Returns the number of rows changed, which callers compare with zero to detect a
                // missing id.
                return command.ExecuteNonQuery();
            }
        }

        public static List<T> Query<T>(SqliteConnection connection, string sql, Func<SqliteDataReader, T> read, params object[] parameters)
        {
            var result = new List<T>();
            using (var command = CreateCommand(connection, sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(read(reader));
                }
            }

            return result;
        }

        public static string Serialize<T>(T item)
        {
            // The serializer is built for the static type T, so a row must be read with the same
            // type it was written with.
            var serializer = new DataContractSerializer(typeof(T));
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text))
            {
                serializer.WriteObject(writer, item);
            }

            // The writer is disposed before ToString so that its buffered output is flushed into
            // the builder.
            return text.ToString();
        }

        public static T Deserialize<T>(string xml)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)serializer.ReadObject(reader);
            }
        }

        private static SqliteCommand CreateCommand(SqliteConnection connection, string sql, object[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            // A trailing name without a value is skipped: ("@id", "a", "@x") binds only @id.
            for (int i = 0; i + 1 < parameters.Length; i += 2)
            {
                // Null values become DBNull and bind as SQL NULL, which a WHERE id = @id never
                // matches.
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            }

            return command;
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(m_connectionString);
            connection.Open();
            // The schema is created before the caller begins its own transaction on this
            // connection.
            EnsureSchema(connection);
            return connection;
        }

        private void EnsureSchema(SqliteConnection connection)
        {
            lock (m_lock)
            {
                if (m_isSchemaCreated)
                {
                    return;
                }

                s_logger.Info("creating the schema of {0} when missing", DatabasePath);
                // All statements commit together; if one throws, the flag stays unset and the next
                // Open tries again.
                using (var transaction = connection.BeginTransaction())
                {
                    foreach (var statement in m_schema)
                    {
                        Execute(connection, statement);
                    }

                    transaction.Commit();
                }

                m_isSchemaCreated = true;
            }
        }
    }
}
