/*
 * Lists the signed-in user's mail records for the request id, newest first, in Repeater3 on the
 * first load.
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

public partial class MIS_Target_mailList : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_MailInfo bll = new B_MailInfo();
    DataTable dt = new DataTable();
    
     private int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                id = DataConverter.CLng(Request["id"]);
                // id is converted by DataConverter.CLng before it is placed in the filter;
                // Repeater3 is bound only when at least one row matches.
                dt = bll.Sel("MID =" + id + " And UserID=" + buser.GetLogin().UserID + "", "ID desc");
                if (dt != null && dt.Rows.Count > 0)
                {
                    Repeater3.DataSource = dt;
                    Repeater3.DataBind();
                }
            }
        }
    }
}
