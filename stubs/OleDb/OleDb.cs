// Stand-in for the Jet OLE DB provider, which this machine lacks: only the System.Data.OleDb
// members that DataAccessLayer calls, doing their work through SQLite on the file that the
// connection string's Data Source names. Where Jet and SQLite read the same SQL differently,
// it does what Jet does.
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection Sqlite;
        private string path;

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
                if (part.StartsWith("Data Source="))
                    path = part.Substring("Data Source=".Length).Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open()
        {
            // Jet opens an existing database and never creates one.
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            Sqlite = new SqliteConnection("Data Source=" + path);
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Close();
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection;
        public string CommandText;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        private SqliteCommand Prepare()
        {
            SqliteCommand command = Connection.Sqlite.CreateCommand();
            // Jet reads [Table.Column] as a table's column, SQLite as one unknown name.
            command.CommandText = Regex.Replace(CommandText, @"\[(\w+)\.(\w+)\]", "$1.[$2]");
            // Jet's ? parameters are positional, whatever name they were added under.
            foreach (object value in Parameters.Values)
                command.Parameters.Add(new SqliteParameter { Value = value });
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = Prepare())
                return OleDbDataReader.AsJet(command.ExecuteScalar());
        }

        public OleDbDataReader ExecuteReader()
        {
            using (SqliteCommand command = Prepare())
            using (SqliteDataReader reader = command.ExecuteReader())
                return new OleDbDataReader(reader);
        }
    }

    public class OleDbParameterCollection
    {
        internal ArrayList Values = new ArrayList();

        public void AddWithValue(string name, object value)
        {
            Values.Add(value);
        }

        public void Clear()
        {
            Values.Clear();
        }
    }

    /// <summary>
    /// Holds every row of the result, so it stays readable after its connection closes.
    /// </summary>
    public class OleDbDataReader
    {
        private ArrayList names = new ArrayList();
        private ArrayList rows = new ArrayList();
        private int row = -1;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
                names.Add(reader.GetName(i).ToLowerInvariant());
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                for (int i = 0; i < values.Length; i++)
                    values[i] = AsJet(reader.GetValue(i));
                rows.Add(values);
            }
        }

        // Jet's Long Integer, AutoNumber and Count are Int32, where SQLite gives Int64.
        internal static object AsJet(object value)
        {
            return value is long ? (object)(int)(long)value : value;
        }

        public bool Read()
        {
            return ++row < rows.Count;
        }

        public object this[int index]
        {
            get
            {
                return ((object[])rows[row])[index];
            }
        }

        public object this[string name]
        {
            get
            {
                return this[names.IndexOf(name.ToLowerInvariant())];
            }
        }

        public void Close()
        {
        }
    }

    public class OleDbDataAdapter
    {
    }
}
