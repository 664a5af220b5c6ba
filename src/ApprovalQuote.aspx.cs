/*
 * Shows the signed-in user's approval records ten per page and lets the user set one record's PID
 * to the request's ID. Page_Load loads the rows and calls Page_list on the first load.
 * HiddenField1 takes the request ID on every load, and Button1_Click writes that value into the
 * record chosen in ProID.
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

public partial class MIS_Target_ApprovalQuote : System.Web.UI.Page
{
    B_User buser = new B_User();
    DataTable dt = new DataTable();
    M_MisApproval Map = new M_MisApproval();
    B_MisApproval Bma = new B_MisApproval();
    private int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin("/MIS/AddMemo.aspx");
        M_UserInfo msu = buser.GetLogin();
        QTitle.Text = "审批";
        if (!Page.IsPostBack)
        {
            dt = Bma.Sel("Inputer='" + (msu.UserName ?? "").Replace("'", "''") + "'", "ID");
            Page_list(dt);
        }
        // Also runs on postbacks, so Button1_Click finds the value already set.
        if (!string.IsNullOrEmpty(Request["ID"]))
        {
            HiddenField1.Value = Request["ID"];
        }
    }
    public void Page_list(DataTable table)
    {
        int CurrentPage;
        // A posted DropDownList1 value takes priority over the CurrentPage query string; a missing
        // query value converts to 0, and anything at or below 0 becomes page 1.
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }
        PagedDataSource objPds1 = new PagedDataSource();
        objPds1.DataSource = table.DefaultView;
        objPds1.AllowPaging = true;
        objPds1.PageSize = 10;
        // PagedDataSource uses a zero-based index, so page 3 maps to index 2.
        objPds1.CurrentPageIndex = CurrentPage - 1;
        Repeater1.DataSource = objPds1;
        Repeater1.DataBind();
        Allnum.Text = table.DefaultView.Count.ToString();
        int pageCount = objPds1.PageCount;
        int previous = CurrentPage - 1;
        int next = CurrentPage + 1;
        // With 23 rows and 10 per page there are 3 pages; on page 3 next is held at 3 and Downpage
        // is disabled, while previous is 2.
        if (pageCount <= CurrentPage)//禁用下一页
        {
            next = pageCount;
            Downpage.Enabled = false;
        }
        else
            Downpage.Enabled = true;
        if (previous <= 0)//禁用上一页
        {
            previous = 0;
            Nextpage.Enabled = false;
        }
        else
            Nextpage.Enabled = true;
        // Currentpage=0 in the first-page link is turned into page 1 by the clamp above.
        Toppage.Text = "<a href=?Currentpage=0&Mid=" + id + ">首页</a>";
        Nextpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + previous.ToString() + ">上一页</a>";
        Downpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + next.ToString() + ">下一页</a>";
        Endpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + pageCount.ToString() + ">尾页</a>";
        Nowpage.Text = CurrentPage.ToString();
        PageSize.Text = pageCount.ToString();
        pagess.Text = objPds1.PageSize.ToString();
        // Page numbers 1 to pageCount are added only on the first load, so the list is not filled
        // twice.
        if (!Page.IsPostBack)
        {
            for (int i = 1; i <= pageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string QID = ProID.Value;
        // Only runs when types is 9 and a record is chosen in ProID; the update is limited to rows
        // whose Inputer is the current user, so another user's record is left unchanged.
        if (!string.IsNullOrEmpty(Request["types"]) && Request["types"] == "9")//审批页调用
        {
            string ID = Request["id"];
            if (!string.IsNullOrEmpty(QID))
            {
                SqlParameter pm = new SqlParameter("PID", HiddenField1.Value);
                Bma.Update("PID=@PID", "ID=" + DataConverter.CLng(QID) + " And Inputer=@Inputer", pm, new SqlParameter("Inputer", buser.GetLogin().UserName));
                if (!string.IsNullOrEmpty(Request["ParentID"]))
                {
                    Response.Write("<script>alert('操作成功');location.href='Default.aspx?ID=" + HttpUtility.JavaScriptStringEncode(Request["ParentID"]) + "';</script>");
                    return;
                }
                else
                    Response.Write("<script>alert('操作失败');location.href='Default.aspx?ID=" + HttpUtility.JavaScriptStringEncode(ID) + "';</script>");
            }
        }
    }


}
