/*
 * Forwards reads and updates of the MisInfo table to SqlHelper; here Sel also accepts parameters
 * that the where clause can reference by name.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_MisInfo
    {
        public DataTable Sel(string where, string order, SqlParameter[] sp)
        {
            return SqlHelper.Sel("MisInfo", where, order, sp);
        }
        public int Update(string set, string where, SqlParameter[] sp)
        {
            return SqlHelper.Update("MisInfo", set, where, sp);
        }
    }
}
