/*
 * Forwards reads and updates of the MisPlan table to SqlHelper, adding only the fixed table name
 * to the caller's clauses.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_MisPlan
    {
        public DataTable Sel(string where, string order)
        {
            return SqlHelper.Sel("MisPlan", where, order);
        }
        public int Update(string set, string where, SqlParameter[] sp)
        {
            return SqlHelper.Update("MisPlan", set, where, sp);
        }
    }
}
