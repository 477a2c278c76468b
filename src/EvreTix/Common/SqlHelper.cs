using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using Mono.Data.Sqlite;

namespace EvreTix.Common
{
    /// <summary>
    /// Runs SQL on the site's SQLite database (the connection string "Connection"). Values are
    /// passed as parameters, named @p0, @p1, ... in the order given.
    /// </summary>
    public static class SqlHelper
    {
        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["Connection"].ConnectionString);
            conn.Open();
            return conn;
        }

        public static DataTable ExecuteTable(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(Command(conn, sql, values)))
            {
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            {
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            {
                return Command(conn, sql, values).ExecuteScalar();
            }
        }

        /// <summary>
        /// The first row as a model, each column set on the property of its name; null when there
        /// is no row.
        /// </summary>
        public static T ToModel<T>(DataTable dt) where T : new()
        {
            if (dt.Rows.Count == 0)
            {
                return default(T);
            }
            T model = new T();
            foreach (DataColumn column in dt.Columns)
            {
                PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                object value = dt.Rows[0][column];
                if (property != null && value != DBNull.Value)
                {
                    property.SetValue(model, Convert.ChangeType(value, property.PropertyType), null);
                }
            }
            return model;
        }

        /// <summary>
        /// Inserts the model's properties, all but ID, as a row of the table, and returns the new
        /// row's ID.
        /// </summary>
        public static int Insert(string table, object model)
        {
            List<string> columns = new List<string>();
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo property in model.GetType().GetProperties())
            {
                if (property.Name != "ID")
                {
                    columns.Add(property.Name);
                    names.Add("@p" + values.Count);
                    values.Add(property.GetValue(model, null));
                }
            }
            string sql = "INSERT INTO " + table + " (" + string.Join(",", columns) + ") VALUES (" + string.Join(",", names) + "); SELECT last_insert_rowid();";
            return DataConverter.CLng(ExecuteScalar(sql, values.ToArray()));
        }
    }
}
