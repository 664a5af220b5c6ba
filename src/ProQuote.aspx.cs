/*
 * Lists non-system projects newest first, fifteen per page, and links a chosen project to the
 * approval given by the request id. Page_Load does this only when types is 7, keeping types in a
 * field that Button1_Click reads on the postback. Page_list computes the page and builds the
 * pager, and Button1_Click appends the id to the project's TargetID and returns to Default.aspx.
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

public partial class MIS_Project_ProQuote : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_Projects bll = new B_Projects();
    DataTable dt = new DataTable();
    M_Projects mps = new M_Projects();
    string types = "";
    private int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        // Set on every load, including postbacks, because Button1_Click runs after Page_Load and
        // checks this field.
        types = Request["types"];//审批大项
        if (!Page.IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["types"]) && types == "7")
            {
                QTitle.Text = "项目";
                if (!string.IsNullOrEmpty(Request["id"]))
                {
                    id = DataConverter.CLng(Request["id"]);
                }
                if (bll != null)
                {
                    dt = bll.Sel("IsSystem=0 ", "ID desc");
                    Page_list(dt);
                }
            }
        }
    }
    public void Page_list(DataTable table)
    {
        int CurrentPage;
        // A posted DropDownList1 value wins over the CurrentPage query string; if both are missing
        // the result is 0, which the clamp below turns into page 1.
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
        objPds1.PageSize = 15;
        objPds1.CurrentPageIndex = CurrentPage - 1;
        Repeater1.DataSource = objPds1;
        Repeater1.DataBind();
        Allnum.Text = table.DefaultView.Count.ToString();
        int pageCount = objPds1.PageCount;
        int previous = CurrentPage - 1;
        int next = CurrentPage + 1;
        // With 40 rows at 15 per page there are 3 pages; on page 1 previous becomes 0 and Nextpage
        // is disabled, while next is 2.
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
        Toppage.Text = "<a href=?Currentpage=0&Mid=" + id + ">首页</a>";
        Nextpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + previous.ToString() + ">上一页</a>";
        Downpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + next.ToString() + ">下一页</a>";
        Endpage.Text = "<a href=?Mid=" + id + "&Currentpage=" + pageCount.ToString() + ">尾页</a>";
        Nowpage.Text = CurrentPage.ToString();
        PageSize.Text = pageCount.ToString();
        pagess.Text = objPds1.PageSize.ToString();
        // Entries are added only on the first load, so later loads do not repeat them.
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
        if (!string.IsNullOrEmpty(Request["types"]) && types == "7")//审批页调用
        {
            string QID = Request["id"].ToString();
            string ProID = this.ProID.Value;
            if (!string.IsNullOrEmpty(ProID))
            {
                mps = bll.SelectByID(EvreTix.Common.DataConverter.CLng(ProID));
                // TargetID holds approval ids joined by '|': an empty value becomes the id itself,
                // otherwise the id is appended, so 5 plus 8 gives 5|8; clicking again for the same
                // id appends it again.
                if (mps.TargetID == "")
                {
                    HiddenField1.Value = QID;
                }
                else
                {
                    HiddenField1.Value = mps.TargetID + "|" + QID;
                }
                SqlParameter[] pm = { new SqlParameter("TargetID", HiddenField1.Value), new SqlParameter("ID", ProID) };
                // Both values are sent as parameters, and only the row with the chosen project ID
                // is updated.
                bll.Update("TargetID=@TargetID", "ID=@ID", pm);
                Response.Write("<script> location.href='Default.aspx?ID=" + HttpUtility.JavaScriptStringEncode(QID) + "';</script>");
            }
        }
    }
}
