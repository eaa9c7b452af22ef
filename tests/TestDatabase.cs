/*
 * Gives each test its own database: a temporary file opened through the Pervasive ODBC driver and
 * given the tables of schema.sql, then filled through Execute and the Add helpers, and deleted by
 * Dispose. Measurements go into three listing tables, value blobs into rda023 and pressure blobs
 * into rda003.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using CalroVex.Instruments.Rheology.Meldavio.RPA;

namespace Meldavio.RPA.Tests
{
    /// <summary>A database file made from stubs/db/schema.sql, filled by the test.</summary>
    internal sealed class TestDatabase : IDisposable
    {
        private readonly OdbcConnection _connection;

        public TestDatabase()
        {
            FilePath = Path.GetTempFileName();
            _connection = new OdbcConnection("Driver={Pervasive ODBC Interface};DBQ=" + FilePath);
            _connection.Open();
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            // Any piece between semicolons that holds no CREATE, such as the empty tail after the
            // last semicolon, is skipped.
            foreach (string statement in schema.Split(';').Where(s => s.Contains("CREATE")))
                Execute(statement);
        }

        public string FilePath { get; }

        public void Execute(string sql, params object[] values)
        {
            using (OdbcCommand command = new OdbcCommand(sql, _connection))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("?", value);
                command.ExecuteNonQuery();
            }
        }

        public void AddMeasurement(int id, string date, string comment, int points)
        {
            Execute("INSERT INTO stt000 VALUES (?)", id);
            Execute("INSERT INTO p13002 VALUES (?, 7, ?)", id, id);
            Execute("INSERT INTO dma002 VALUES (?, ?, ?, ?)", id, date, comment, points);
        }

        public void AddValues(int id, JalsalixDataConnector.siDataType type, int set, params float[] values)
        {
            // Each float is packed as 4 bytes in the machine's byte order, so two values give an
            // 8-byte blob.
            Execute("INSERT INTO rda023 VALUES (?, ?, ?, ?)", id, (int)type, set, values.SelectMany(BitConverter.GetBytes).ToArray());
        }

        /// <summary>Values for every type GetDataFromInterID reads from rda023.</summary>
        public void AddAllValues(int id, int set, Func<JalsalixDataConnector.siDataType, float[]> valuesOf)
        {
            // Relies on the enum order: every type from Timemin up to, but not including,
            // Pressure, which AddPressure stores separately.
            for (JalsalixDataConnector.siDataType type = JalsalixDataConnector.siDataType.Timemin; type < JalsalixDataConnector.siDataType.Pressure; type++)
                AddValues(id, type, set, valuesOf(type));
        }

        public void AddPressure(int id, int set, params short[] values)
        {
            // Pressure values are 16-bit, so each takes 2 bytes.
            Execute("INSERT INTO rda003 VALUES (?, ?, ?)", id, set, values.SelectMany(BitConverter.GetBytes).ToArray());
        }

        public void Dispose()
        {
            _connection.Close();
            File.Delete(FilePath);
        }
    }
}
