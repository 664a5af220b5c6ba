/*
 * Lets the logged-in user pick one of their own memos and set its MID to the ID passed in the
 * query. On first load, Page_Load selects the MisInfo rows whose Inputer is the user's name and
 * whose Type equals the types value, and pages them through Page_list. On every request it also
 * stores the ID in HiddenField1. Only for types 4, Button1_Click writes HiddenField1 into MID of
 * the row named by ProID, limited to rows the user entered, and then sends the browser to
 * Default.aspx.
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

public partial class MIS_Target_memoQuote : System.Web.UI.Page
{
    B_MisInfo bll = new B_MisInfo();
    M_MisInfo model = new M_MisInfo();
    DataTable dt = new DataTable();
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin("/MIS/AddMemo.aspx");
        M_UserInfo mu = buser.GetLogin();
        QTitle.Text = "备忘";
        if (!IsPostBack)
        {
            // Type is compared with the raw types value, so the list holds one kind of record.
            // Both values go in as parameters.
            SqlParameter[] ss ={ new SqlParameter("Inputer", mu.UserName), new SqlParameter("Type", Request["types"]) };
            dt = bll.Sel("Inputer=@Inputer And Type=@Type", "", ss);
            Page_list(dt);
        }
        // This runs on postbacks too, so HiddenField1 holds the value Button1_Click writes to MID.
        // HtmlEncode leaves a plain number such as 42 unchanged.
        if (!string.IsNullOrEmpty(Request["ID"]))
        {
            HiddenField1.Value = Server.HtmlEncode(Request["ID"]);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string pids = ProID.Value;
        if (!string.IsNullOrEmpty(Request["types"]) && Request["types"] == "4")
        {
            string ID = Request["id"];
            if (!string.IsNullOrEmpty(pids))
            {
                // CLng makes the chosen ID numeric. The Inputer condition keeps the update to
                // memos the current user entered.
                SqlParameter[] ss ={ new SqlParameter("MID", HiddenField1.Value), new SqlParameter("ID", DataConverter.CLng(pids)), new SqlParameter("Inputer", buser.GetLogin().UserName) };
                bll.Update("MID=@MID", "ID=@ID And Inputer=@Inputer", ss);
                // With a ParentID the browser returns to that parent's Default.aspx. Otherwise it
                // goes to the query id, which is escaped for use inside the script string.
                if (!string.IsNullOrEmpty(Request["ParentID"]))
                {
                    Response.Write("<script> location.href='Default.aspx?ID=" + Server.HtmlEncode(Request["ParentID"]) + "';</script>");
                }
                else
                {
                    Response.Write("<script> location.href='Default.aspx?ID=" + HttpUtility.JavaScriptStringEncode(ID) + "';</script>");
                }
            }
        }
    }

    public void Page_list(DataTable table)
    {
        // A page number is taken from the posted drop-down first and the query string second. An
        // absent or zero value ends up as page 1.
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
        // For example, 23 memos at 10 per page give 3 pages, and page 2 is index 1, which holds
        // rows 11–20.
        objPds.CurrentPageIndex = currentPage - 1;
        this.Repeater1.DataSource = objPds;
        this.Repeater1.DataBind();
        this.Allnum.Text = table.DefaultView.Count.ToString();
        int pageCount = objPds.PageCount;
        int cPrevPage = currentPage - 1;
        int cNextPage = currentPage + 1;
        // The next link is disabled once the current page reaches the page count.
        if (pageCount <= currentPage)
        {
            cNextPage = pageCount;
            this.Downpage.Enabled = false;
        }
        else
        {
            this.Downpage.Enabled = true;
        }

        // The previous link is disabled on page 1, where it would point at page 0.
        if (cPrevPage <= 0)
        {
            cPrevPage = 0;
            this.Nextpage.Enabled = false;
        }
        else
        {
            this.Nextpage.Enabled = true;
        }
        string qID = HttpUtility.UrlEncode(Request["ID"]);
        string qTypes = HttpUtility.UrlEncode(Request["types"]);
        this.Toppage.Text = "<a href=?Currentpage=0&ID=" + qID + "&types=" + qTypes + ">首页</a>";
        this.Nextpage.Text = "<a href=?ID=" + qID + "&types=" + qTypes + "&Currentpage=" + cPrevPage.ToString() + ">上一页</a>";
        this.Downpage.Text = "<a href=?ID=" + qID + "&types=" + qTypes + "&Currentpage=" + cNextPage.ToString() + ">下一页</a>";
        this.Endpage.Text = "<a href=?ID=" + qID + "&types=" + qTypes + "&Currentpage=" + pageCount.ToString() + ">尾页</a>";
        this.Nowpage.Text = currentPage.ToString();
        this.PageSize.Text = pageCount.ToString();
        this.pagess.Text = objPds.PageSize.ToString();

        // The drop-down gets one entry per page, from 1 up to pageCount, and only on first load.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= pageCount; i++)
            {
                this.DropDownList1.Items.Add(i.ToString());
            }
        }
    }
}
