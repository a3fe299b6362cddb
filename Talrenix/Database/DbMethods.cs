using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace Talrenix.Database
{
    /// <summary>
    /// Builds the connections and the statements of the log files. Column names are given with or
    /// without a leading '@'; parameters are named '@' + column. Values always go in as parameters.
    /// </summary>
    public static class DbMethods
    {
        /// <summary>
        /// An unopened connection to the database file at path.
        /// </summary>
        public static DbConnection GetConnection(DatabaseType type, string path)
        {
            return new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path }.ToString());
        }

        /// <summary>
        /// The statement that creates the table with the given columns unless it exists.
        /// </summary>
        public static string GetTableCreator(DatabaseType type, string table, string[] colNames, string[] colTypes)
        {
            var cols = colNames.Select((name, i) => Column(name) + " " + colTypes[i]);
            return string.Format("CREATE TABLE IF NOT EXISTS {0} ({1})", table, string.Join(", ", cols));
        }

        /// <summary>
        /// Makes cmd insert one row into the table, with one parameter per column. The parameters
        /// keep their values from row to row; values, when given, are their first values.
        /// </summary>
        public static void SetInsertInto(DbCommand cmd, string table, string[] colNames, object[] values)
        {
            cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                                            string.Join(", ", colNames.Select(Column)),
                                            string.Join(", ", colNames.Select(Parameter)));
            cmd.Parameters.Clear();
            for (int i = 0; i < colNames.Length; i++)
                AddParameter(cmd, colNames[i], values != null ? values[i] : null);
        }

        /// <summary>
        /// Makes cmd update the table from column/value pairs; the last pair selects the row
        /// (WHERE column = value).
        /// </summary>
        public static void SetUpdate(DbCommand cmd, string table, params string[] nameValuePairs)
        {
            int last = nameValuePairs.Length - 2;
            var sets = Enumerable.Range(0, last / 2)
                                 .Select(i => Column(nameValuePairs[2 * i]) + " = " + Parameter(nameValuePairs[2 * i]));

            cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2} = {3}", table, string.Join(", ", sets),
                                            Column(nameValuePairs[last]), Parameter(nameValuePairs[last]));
            cmd.Parameters.Clear();
            for (int i = 0; i <= last; i += 2)
                AddParameter(cmd, nameValuePairs[i], nameValuePairs[i + 1]);
        }

        private static string Column(string name)
        {
            return name.TrimStart('@');
        }

        private static string Parameter(string name)
        {
            return "@" + Column(name);
        }

        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = Parameter(name);
            p.Value = value;
            cmd.Parameters.Add(p);
        }
    }
}
