// Stand-in for Microsoft's Data Access Application Block (Microsoft.ApplicationBlocks.Data),
// which NuGet does not serve: only the two SqlHelper calls DLMenu makes, run on SqlClient.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public static class SqlHelper
    {
        /// <summary>
        /// The reader owns its connection: disposing the reader closes it.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            conn.Open();
            return CreateCommand(conn, commandType, commandText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return CreateCommand(conn, commandType, commandText, commandParameters).ExecuteNonQuery();
            }
        }

        private static SqlCommand CreateCommand(SqlConnection conn, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand(commandText, conn) { CommandType = commandType };
            cmd.Parameters.AddRange(commandParameters);
            return cmd;
        }
    }
}
