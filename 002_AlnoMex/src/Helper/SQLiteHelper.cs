/*
 * Wraps SQLite access behind a connection string. Every call opens its own connection and disposes
 * it before returning, so no connection is kept between calls. Values travel as parameters, while
 * table and column names are joined into the SQL text as given. ExecuteRow is the one reader,
 * which TableExists and QueryOne build on; Update and Delete build on ExecuteNonQuery.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace Helper
{
    /// <summary>
    /// SQLite 数据库操作，值都以参数传入
    /// </summary>
    public class SQLiteHelper
    {
        private readonly string connectionString;

        public SQLiteHelper(string dbPath)
        {
            connectionString = "Data Source=" + dbPath;
        }

        /// <summary>
        /// A null parameter array is allowed and adds nothing; ExecuteRow relies on this when it
        /// has no key.
        /// </summary>
        private SQLiteCommand Command(SQLiteConnection conn, string sql, SQLiteParameter[] parameters)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            if (parameters != null)
                cmd.Parameters.AddRange(parameters);
            return cmd;
        }

        public int ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                return Command(conn, sql, parameters).ExecuteNonQuery();
            }
        }

        public bool TableExists(string table)
        {
            // Uses ExecuteRow's single-parameter form, passing the table name as @name.
            return ExecuteRow("select name from sqlite_master where type='table' and name=@name", "name", table).Count > 0;
        }

        /// <summary>
        /// 插入一行，返回新行的 id
        /// </summary>
        public long Save(string table, Dictionary<string, object> values)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            foreach (KeyValuePair<string, object> kv in values)
                parameters.Add(new SQLiteParameter(kv.Key, kv.Value));
            // Both lists come from the same Keys enumeration, so names and placeholders line up:
            // keys name,type give insert into course (name,type) values (@name,@type).
            string sql = "insert into " + table + " (" + string.Join(",", values.Keys) + ") values (@" + string.Join(",@", values.Keys) + ")";
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                Command(conn, sql, parameters.ToArray()).ExecuteNonQuery();
                // Read on the same connection that ran the insert, since LastInsertRowId belongs
                // to that connection.
                return conn.LastInsertRowId;
            }
        }

        public int Update(string table, Dictionary<string, object> values, string where, params SQLiteParameter[] whereParameters)
        {
            List<string> sets = new List<string>();
            // Set values get a set_ prefix so they cannot clash with where parameters of the same
            // name: {status} with id=@id gives update t set status=@set_status where id=@id.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>(whereParameters);
            foreach (KeyValuePair<string, object> kv in values)
            {
                sets.Add(kv.Key + "=@set_" + kv.Key);
                parameters.Add(new SQLiteParameter("set_" + kv.Key, kv.Value));
            }
            return ExecuteNonQuery("update " + table + " set " + string.Join(",", sets) + " where " + where, parameters.ToArray());
        }

        public int Delete(string table, string where, params SQLiteParameter[] parameters)
        {
            // The condition text is inserted as written and takes its values from parameters, as
            // CourseControl.Delete does with id=@id.
            return ExecuteNonQuery("delete from " + table + " where " + where, parameters);
        }

        /// <summary>
        /// 查询，每行为一个 Dictionary&lt;string, object&gt;；key 不为 null 时以 @key 传入 value
        /// </summary>
        public List<object> ExecuteRow(string sql, string key, object value)
        {
            List<object> rows = new List<object>();
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                // key names the parameter, so the sql must contain @key; with key null the command
                // has no parameters.
                SQLiteCommand cmd = Command(conn, sql, key == null ? null : new[] { new SQLiteParameter(key, value) });
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[reader.GetName(i)] = reader.GetValue(i);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// 按一个字段取一行，没有时返回 null
        /// </summary>
        public Dictionary<string, object> QueryOne(string table, string key, object value)
        {
            // key serves as both the column name and the parameter name; only the first matching
            // row is returned.
            List<object> rows = ExecuteRow("select * from " + table + " where " + key + "=@" + key, key, value);
            return rows.Count > 0 ? (Dictionary<string, object>)rows[0] : null;
        }
    }
}
