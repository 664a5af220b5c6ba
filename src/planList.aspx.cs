/*
 * On first load with an id, converts it with CLng and binds to Repeater3 the MisPlan rows whose
 * MID equals that id, newest ID first. A null or empty result leaves the repeater unbound.
 */
using System;
using System.Data;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class MIS_Target_planList : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_MisPlan bll = new B_MisPlan();
    DataTable dt = new DataTable();
    M_MisPlan mps = new M_MisPlan();
    private int id;

    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                id = DataConverter.CLng(Request["id"]);
                dt = bll.Sel("MID =" + id, "ID desc");
                if (dt != null && dt.Rows.Count > 0)
                {
                    Repeater3.DataSource = dt;
                    Repeater3.DataBind();
                }
            }
        }
    }
}
