/*
 * On button click, checks the typed name and password; a match issues a non-persistent auth cookie
 * and returns to ReturnUrl, otherwise the page shows an error.
 */
using System;
using System.Web.Security;
using EvreTix.BLL;

public partial class MIS_Target_Login : System.Web.UI.Page
{
    B_User buser = new B_User();
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (buser.CheckLogin(TxtUserName.Text, TxtPassword.Text))
        {
            FormsAuthentication.RedirectFromLoginPage(TxtUserName.Text, false);
        }
        else
        {
            Msg.Text = "用户名或密码错误";
        }
    }
}
