/*
 * Builds SELECT and UPDATE statements by joining a table name with caller-written clause text.
 * Each statement runs on a connection opened for that call alone and closed on return. Sel loads
 * every column of the matching rows into a new DataTable, and Update reports how many rows
 * changed.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Mono.Data.Sqlite;

namespace EvreTix.SQLDAL
{
    /// <summary>
    /// 数据访问：SQL Server 在此不可得，SQL 在 SQLite 上执行（web.config 的 Connection），
    /// 每个 SqlParameter 以同名同值交给 SQLite。
    /// </summary>
    public class SqlHelper
    {
        private static SqliteCommand Command(SqliteConnection conn, string sql, SqlParameter[] sp)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            // The loop needs a non-null array; calls that pass no parameters through params get an
            // empty one and add nothing.
            foreach (SqlParameter p in sp)
            {
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
            }
            return cmd;
        }
        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["Connection"].ConnectionString);
            conn.Open();
            return conn;
        }
        public static DataTable Sel(string table, string where, string order, params SqlParameter[] sp)
        {
            // The WHERE keyword is always emitted, so callers must give a condition; for example,
            // table Projects with where "ID=@ID" and an empty order yields "SELECT * FROM Projects
            // WHERE ID=@ID".
            string sql = "SELECT * FROM " + table + " WHERE " + where;
            if (!string.IsNullOrEmpty(order))
            {
                sql += " ORDER BY " + order;
            }
            DataTable dt = new DataTable();
            using (SqliteConnection conn = Open())
            {
                new SqliteDataAdapter(Command(conn, sql, sp)).Fill(dt);
            }
            return dt;
        }
        public static int Update(string table, string set, string where, params SqlParameter[] sp)
        {
            using (SqliteConnection conn = Open())
            {
                return Command(conn, "UPDATE " + table + " SET " + set + " WHERE " + where, sp).ExecuteNonQuery();
            }
        }
    }
}
