/*
 * Wraps the Projects table: Sel and Update forward caller clauses to SqlHelper, while SelectByID
 * runs a lookup bound to @ID and copies only the TargetID column into a new model.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_Projects
    {
        public DataTable Sel(string where, string order)
        {
            return SqlHelper.Sel("Projects", where, order);
        }
        /// <summary>按ID取项目</summary>
        public M_Projects SelectByID(int id)
        {
            M_Projects model = new M_Projects();
            DataTable dt = SqlHelper.Sel("Projects", "ID=@ID", "", new SqlParameter("ID", id));
            // When no row matches, the model is returned as built, so TargetID stays the empty
            // string it starts with.
            if (dt.Rows.Count > 0)
            {
                model.TargetID = dt.Rows[0]["TargetID"].ToString();
            }
            return model;
        }
        public int Update(string set, string where, SqlParameter[] sp)
        {
            return SqlHelper.Update("Projects", set, where, sp);
        }
    }
}
