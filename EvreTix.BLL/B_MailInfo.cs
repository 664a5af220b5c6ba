/*
 * Passes reads and updates of the MailInfo table straight to SqlHelper, fixing the table name so
 * callers supply only the clauses.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_MailInfo
    {
        public DataTable Sel(string where, string order)
        {
            return SqlHelper.Sel("MailInfo", where, order);
        }
        public int Update(string set, string where, SqlParameter[] sp)
        {
            return SqlHelper.Update("MailInfo", set, where, sp);
        }
    }
}
