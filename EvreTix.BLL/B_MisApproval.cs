/*
 * Forwards reads and updates of the MisApproval table to SqlHelper; Update takes its parameters as
 * params, so callers may list them inline.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_MisApproval
    {
        public DataTable Sel(string where, string order)
        {
            return SqlHelper.Sel("MisApproval", where, order);
        }
        public int Update(string set, string where, params SqlParameter[] sp)
        {
            return SqlHelper.Update("MisApproval", set, where, sp);
        }
    }
}
