/*
 * Lists projects linked to a target: on first load, with types=7 and an id, it selects the
 * projects that have IsSystem=0 and whose pipe-separated TargetID contains that id, newest first,
 * and binds them to Repeater3.
 */
using System;
using System.Data;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class MIS_Target_ProList : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_Projects bll = new B_Projects();
    DataTable dt = new DataTable();
    M_Projects mps = new M_Projects();
    private int id;

    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["types"]) && Request["types"] == "7")
            {
                if (!string.IsNullOrEmpty(Request["id"]))
                {
                    id = DataConverter.CLng(Request["id"]);
                    // The four patterns match the id as the whole value or as its first, last or
                    // middle element. For id 5, the values "5", "5|8", "3|5" and "3|5|8" match,
                    // but "15|8" does not.
                    dt = bll.Sel("(TargetID='" + id + "' Or TargetID like '" + id + "|%' Or TargetID like '%|" + id + "' Or TargetID like '%|" + id + "|%') And IsSystem=0 ","ID desc");
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        Repeater3.DataSource = dt;
                        Repeater3.DataBind();
                    }
                }
            }
        }
    }
}
