/*
 * Redirects visitors who are not signed in, then reads the request value ID as an integer, with 0
 * if it is absent or invalid.
 */
using System;
using EvreTix.BLL;
using EvreTix.Common;

public partial class MIS_Target_Default : System.Web.UI.Page
{
    B_User buser = new B_User();
    protected int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        id = DataConverter.CLng(Request["ID"]);
    }
}
