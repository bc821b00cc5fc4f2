/*
 * Gives callers one way to read stored-procedure results into a DataTable, opening a fresh
 * connection for each call.
 */
using ELVABEX.Web.BusinessLayer.Repository.DataBase.Constants;
using System.Data;
using System.Data.SqlClient;

namespace ELVABEX.Web.BusinessLayer.Repository.DataBase
{
    public class Datautility
    {
        /// <summary>
        /// Runs the stored procedure on a connection to AppKey.DbConnectionString and returns its
        /// first result set.
        /// </summary>
        public DataTable GetDataUsingProcedure(string procedure, SqlParameter[] parameters)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(AppKey.DbConnectionString))
            using (SqlCommand cmd = new SqlCommand(procedure, conn))
            {
                // With StoredProcedure, procedure is a procedure name, not SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                // AddRange adds the caller's own SqlParameter objects. A parameter still held by
                // another command's collection throws, so each call needs new ones, and a null
                // array throws.
                cmd.Parameters.AddRange(parameters);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    // Fill opens the closed connection and closes it afterwards; a result with no
                    // rows still gives the table its columns.
                    adapter.Fill(dt);
                }
            }
            return dt;
        }
    }
}
