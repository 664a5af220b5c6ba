/*
 * Lists the signed-in user's approval records in Repeater3, ordered by ID, on the first
 * non-postback load and only when an id is present in the request. The filter depends only on the
 * current user name matched against the Inputer column.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;
using EvreTix.SQLDAL;

public partial class MIS_Target_ApprovalList : System.Web.UI.Page
{
    B_User buser = new B_User();
    DataTable dt = new DataTable();
    M_MisApproval Map = new M_MisApproval();
    B_MisApproval Bma = new B_MisApproval();
    private int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                M_UserInfo mm = buser.GetLogin();
                id = DataConverter.CLng(Request["id"]);
                // Doubling single quotes keeps the name inside the quoted literal, so a'b becomes
                // a''b; a null name is treated as empty.
                dt=Bma.Sel("Inputer='"+(mm.UserName ?? "").Replace("'", "''")+"'","ID");
                if (dt != null && dt.Rows.Count > 0)
                {
                    Repeater3.DataSource = dt;
                    Repeater3.DataBind();
                }
            }
        }
    }
}
