/*
 * Lets the logged-in user pick one of their mailbox records and set its MID to the id from the
 * query. On first load, Page_Load reads the user's B_MailInfo rows, shows how many there are and
 * hands them to Page_list. Page_list binds one 10-row page to Repeater1 and builds first,
 * previous, next and last links that carry id and types forward. Only when types is 8,
 * Button1_Click writes the query id into MID of the row chosen in ProID, restricted to the user's
 * own rows, and then reloads the parent window.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Model;
using EvreTix.BLL;
using EvreTix.Common;

public partial class MIS_Target_mailQuote : System.Web.UI.Page
{
    B_MailSet bll = new B_MailSet();
    M_MailSet model = new M_MailSet();
    B_User buser = new B_User();
    B_MailInfo bminfo = new B_MailInfo();
    private int Eid;
    protected System.Net.Mail.SmtpClient smtpClient;
    protected System.Net.Sockets.TcpClient tcpClient;
    protected System.Net.Sockets.NetworkStream networkStream;
    protected System.IO.StreamReader streamReader;
    protected System.IO.StreamWriter streamWriter;
    protected jmail.POP3Class popClient;
    protected jmail.Message messageMail;
    protected jmail.Attachments attachments;
    protected jmail.Attachment attachment;
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin("/Mis/Target/");
        Eid = DataConverter.CLng(Request["id"]);
        M_UserInfo muser = buser.GetLogin();
        if (!IsPostBack)
        {
            // Rows are filtered by the numeric UserID of the login, so only this user's entries
            // are listed. A null table skips both the count and the paging.
            DataTable dc = bminfo.Sel("UserID=" + muser.UserID, "");
            if (dc != null)
            {
                // This is the total number of rows, not the number shown on the current page.
                tbxMailboxInfo.Text = dc.Rows.Count.ToString();
                Page_list(dc);
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // ProID carries the ID of the row picked in the list. When it is empty, no update runs.
        string pids = ProID.Value;
        string ID = string.Empty;
        if (!string.IsNullOrEmpty(Request["types"]) && Request["types"] == "8")
        {
            // Request keys are looked up without regard to case, so "ID" and "id" read the same
            // value. Without it, MID is set to an empty string.
            if (!string.IsNullOrEmpty(Request["ID"]))
            {
                ID = Request["id"];
            }
            if (!string.IsNullOrEmpty(pids))
            {
                // The values are passed as parameters rather than spliced into the SQL. The UserID
                // condition in the filter limits the update to a row owned by the current user.
                SqlParameter[] ss ={ new SqlParameter("MID", ID), new SqlParameter("ID", pids), new SqlParameter("UserID", buser.GetLogin().UserID) };
                bminfo.Update("MID=@MID", "ID=@ID And UserID=@UserID", ss);
                // In both branches the enclosing window reloads, so it shows the changed record.
                if (!string.IsNullOrEmpty(Request["ParentID"]))
                {
                    Response.Write("<script> window.parent.location.reload(); </script>");
                }
                else
                {
                    Response.Write("<script>window.parent.location.reload();</script>");
                }
            }
        }

    }
    /// <summary>
    /// The posted DropDownList1 value wins over CurrentPage in the query string. Convert.ToInt32
    /// turns a missing value into 0, which is then raised to 1, and it throws on non-numeric text.
    /// </summary>
    public void Page_list(DataTable table)
    {
        int currentPage;
        if (Request.Form["DropDownList1"] != null)
        {
            currentPage = System.Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            currentPage = System.Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (currentPage <= 0)
        {
            currentPage = 1;
        }
        PagedDataSource objPds = new PagedDataSource();
        objPds.DataSource = table.DefaultView;
        objPds.AllowPaging = true;
        objPds.PageSize = 10;
        // PagedDataSource counts pages from zero, so page 3 becomes index 2 and shows rows 21–30.
        objPds.CurrentPageIndex = currentPage - 1;
        this.Repeater1.DataSource = objPds;
        this.Repeater1.DataBind();
        this.Allnum.Text = table.DefaultView.Count.ToString();
        int pageCount = objPds.PageCount;
        int cPrevPage = currentPage - 1;
        int cNextPage = currentPage + 1;
        // On or past the last page, the next link stays on the last page and is disabled. For page
        // 3 of 3, cNextPage stays 3.
        if (pageCount <= currentPage)
        {
            cNextPage = pageCount;
            this.Downpage.Enabled = false;
        }
        else
        {
            this.Downpage.Enabled = true;
        }

        // Nextpage carries the cPrevPage link. On page 1 it points at page 0, which the check
        // above turns back into page 1.
        if (cPrevPage <= 0)
        {
            cPrevPage = 0;
            this.Nextpage.Enabled = false;
        }
        else
        {
            this.Nextpage.Enabled = true;
        }
        // The query values are URL-encoded before they go into the hrefs, so characters such as &
        // cannot split the link.
        string qID = HttpUtility.UrlEncode(Request["id"]);
        string qTypes = HttpUtility.UrlEncode(Request["types"]);
        this.Toppage.Text = "<a href=?Currentpage=0&id=" + qID + "&types=" + qTypes + ">首页</a>";
        this.Nextpage.Text = "<a href=?id=" + qID + "&types=" + qTypes + "&Currentpage=" + cPrevPage.ToString() + ">上一页</a>";
        this.Downpage.Text = "<a href=?id=" + qID + "&types=" + qTypes + "&Currentpage=" + cNextPage.ToString() + ">下一页</a>";
        this.Endpage.Text = "<a href=?id=" + qID + "&types=" + qTypes + "&Currentpage=" + pageCount.ToString() + ">尾页</a>";
        this.Nowpage.Text = currentPage.ToString();
        this.PageSize.Text = pageCount.ToString();
        this.pagess.Text = objPds.PageSize.ToString();

        // Page numbers are added only on first load, so a postback does not add a second copy of
        // the list.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= pageCount; i++)
            {
                this.DropDownList1.Items.Add(i.ToString());
            }
        }
    }

}
