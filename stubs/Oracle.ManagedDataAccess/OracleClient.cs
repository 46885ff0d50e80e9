// Stand-in for Oracle's ODP.NET managed client (Oracle.ManagedDataAccess.Client), which is not
// served for net48 and has no Oracle server here. Only the members the program calls are present.
// The work is handed on to MySqlConnector and a MariaDB server running in its Oracle mode
// (sql_mode=ORACLE), so the program's SQL runs unchanged.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnection
    {
        private readonly MySqlConnection _connection;

        public event StateChangeEventHandler StateChange;

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
            // The Oracle connect descriptor names the host, port and service; the service is the database.
            _connection = new MySqlConnection(new MySqlConnectionStringBuilder
            {
                Server = Field(connectionString, @"HOST\s*=\s*([^)\s]+)"),
                Port = uint.Parse(Field(connectionString, @"PORT\s*=\s*(\d+)")),
                Database = Field(connectionString, @"SERVICE_NAME\s*=\s*([^)\s]+)"),
                UserID = Field(connectionString, @"User Id\s*=\s*([^;]+)"),
                Password = Field(connectionString, @"Password\s*=\s*([^;]*)"),
            }.ConnectionString);
            _connection.StateChange += (sender, e) => StateChange?.Invoke(this, e);
        }

        private static string Field(string text, string pattern)
        {
            return Regex.Match(text, pattern, RegexOptions.IgnoreCase).Groups[1].Value.Trim();
        }

        public string ConnectionString { get; }

        public string DatabaseName => _connection.Database;

        public ConnectionState State => _connection.State;

        internal MySqlConnection Inner => _connection;

        public void Open()
        {
            _connection.Open();
            using (var command = new MySqlCommand("SET SESSION sql_mode = 'ORACLE'", _connection))
                command.ExecuteNonQuery();
        }

        public void Close() => _connection.Close();

        public OracleCommand CreateCommand() => new OracleCommand { Connection = this };
    }

    public class OracleParameter
    {
        public OracleParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; }

        public object Value { get; }
    }

    public class OracleParameterCollection
    {
        internal readonly List<OracleParameter> Items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            Items.Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string name, object value) => Add(new OracleParameter(name, value));
    }

    public class OracleCommand : IDisposable
    {
        // A quoted literal is kept as it is; a :name placeholder outside quotes becomes @name.
        private static readonly Regex Placeholder = new Regex(@"'[^']*'|(?<![\w:]):(\w+)");

        public OracleConnection Connection { get; set; }

        public string CommandText { get; set; }

        /// <summary>
        /// Prepare never reads CommandType, so setting StoredProcedure has no effect in this stub.
        /// ODP.NET would instead call the procedure named by CommandText.
        /// </summary>
        public CommandType CommandType { get; set; } = CommandType.Text;

        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        private MySqlCommand Prepare()
        {
            var command = new MySqlCommand(
                Placeholder.Replace(CommandText, m => m.Groups[1].Success ? "@" + m.Groups[1].Value : m.Value),
                Connection.Inner);
            // Parameters are matched by name here. ODP.NET binds them by position unless
            // BindByName is set to true.
            foreach (var parameter in Parameters.Items)
                command.Parameters.AddWithValue("@" + parameter.ParameterName, parameter.Value ?? DBNull.Value);
            return command;
        }

        /// <summary>
        /// Reads the whole result before returning, so that the connection is free for the next
        /// command while this reader is still open, as an Oracle connection allows.
        /// </summary>
        public OracleDataReader ExecuteReader()
        {
            using (var command = Prepare())
            using (var reader = command.ExecuteReader())
            {
                var names = new string[reader.FieldCount];
                for (int i = 0; i < names.Length; i++)
                    names[i] = reader.GetName(i);
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[names.Length];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = ToOracleValue(reader.GetValue(i));
                    rows.Add(row);
                }
                return new OracleDataReader(names, rows);
            }
        }

        public object ExecuteScalar()
        {
            using (var command = Prepare())
                return ToOracleValue(command.ExecuteScalar());
        }

        public int ExecuteNonQuery()
        {
            using (var command = Prepare())
                return command.ExecuteNonQuery();
        }

        // Oracle NUMBER values reach the client as decimal, whatever integer or floating type MariaDB gives.
        private static object ToOracleValue(object value)
        {
            switch (value)
            {
                case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _:
                case long _: case ulong _: case float _: case double _:
                    return Convert.ToDecimal(value);
                default:
                    return value ?? DBNull.Value;
            }
        }

        public void Dispose()
        {
        }
    }

    public class OracleDataReader : IDisposable
    {
        private readonly string[] _names;
        private readonly List<object[]> _rows;
        private int _position = -1;

        internal OracleDataReader(string[] names, List<object[]> rows)
        {
            _names = names;
            _rows = rows;
        }

        public bool Read() => ++_position < _rows.Count;

        public int GetOrdinal(string name)
        {
            int index = Array.FindIndex(_names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                throw new IndexOutOfRangeException("Столбец не найден: " + name);
            return index;
        }

        public object GetValue(int i) => _rows[_position][i];

        public object this[string name] => GetValue(GetOrdinal(name));

        public long GetInt64(int i) => Convert.ToInt64(GetValue(i));

        public int GetInt32(int i) => Convert.ToInt32(GetValue(i));

        public string GetString(int i) => Convert.ToString(GetValue(i));

        public double GetDouble(int i) => Convert.ToDouble(GetValue(i));

        public decimal GetDecimal(int i) => Convert.ToDecimal(GetValue(i));

        public float GetFloat(int i) => Convert.ToSingle(GetValue(i));

        public DateTime GetDateTime(int i) => (DateTime)GetValue(i);

        public void Dispose()
        {
        }
    }
}
