/*
 * Checks sign-in for the web pages with forms authentication and the Users table. CheckLogin
 * hashes the typed password and succeeds only when a row matches both name and hash. Once a page
 * issues the auth cookie, CheckIsLogin lets requests through and GetLogin reads the signed-in name
 * back into a user model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_User
    {
        /// <summary>未登录时转到登录页，登录后回到returnUrl（为空时回到当前页）</summary>
        public void CheckIsLogin(string returnUrl = "")
        {
            HttpContext context = HttpContext.Current;
            if (!context.Request.IsAuthenticated)
            {
                if (string.IsNullOrEmpty(returnUrl))
                {
                    // RawUrl keeps both path and query, so a visitor stopped at Default.aspx?ID=1
                    // comes back to that same target after signing in.
                    returnUrl = context.Request.RawUrl;
                }
                context.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(returnUrl));
            }
        }
        /// <summary>当前登录用户</summary>
        public M_UserInfo GetLogin()
        {
            M_UserInfo info = new M_UserInfo();
            DataTable dt = SqlHelper.Sel("Users", "UserName=@UserName", "", new SqlParameter("UserName", HttpContext.Current.User.Identity.Name));
            // When no row matches the name, the model comes back with UserID 0 and a null
            // UserName.
            if (dt.Rows.Count > 0)
            {
                info.UserID = Convert.ToInt32(dt.Rows[0]["UserID"]);
                info.UserName = dt.Rows[0]["UserName"].ToString();
            }
            return info;
        }
        /// <summary>用户名与密码是否相符，密码以SHA-256存储</summary>
        public bool CheckLogin(string userName, string password)
        {
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
            // The hash is compared as uppercase hex without dashes: BitConverter yields pairs such
            // as "AB-CD", which become "ABCD", giving 64 characters in all.
            SqlParameter[] sp = { new SqlParameter("UserName", userName), new SqlParameter("Password", BitConverter.ToString(hash).Replace("-", "")) };
            return SqlHelper.Sel("Users", "UserName=@UserName And Password=@Password", "", sp).Rows.Count > 0;
        }
    }
}
