/*
 * Drives the running site over HTTP through one shared Site fixture, so all tests see a single
 * database that earlier tests may already have changed. The tests cover sign-in, the target page's
 * links, filtering of each list page by target, and the quote pages, which post a chosen item and
 * then check the database and the list page. Most tests use the fixture's signed-in client.
 */
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class PagesTests : IClassFixture<Site>
{
    readonly Site site;

    public PagesTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public async Task SignInRefusesAWrongPasswordAndGoesBackToThePage()
    {
        HttpClient visitor = site.NewClient();
        HttpResponseMessage response = await visitor.GetAsync("ProList.aspx?types=7&id=1");
        // The new client has no auth cookie, so the request ends on the login page after
        // redirects; its path and query carry the ReturnUrl to post back to.
        string login = response.RequestMessage.RequestUri.PathAndQuery;
        Assert.StartsWith("/Login.aspx?ReturnUrl=", login);
        Assert.Contains("用户名或密码错误", await site.Post(visitor, login, "TxtUserName", "admin", "TxtPassword", "wrong", "Button1", "登录"));
        // After the wrong password leaves the error on the login page, the right one redirects
        // back to the project list for target 1.
        Assert.Contains("项目一", await site.Post(visitor, login, "TxtUserName", "admin", "TxtPassword", "admin888", "Button1", "登录"));
    }

    [Fact]
    public async Task TargetPageOpensTheListsAndQuotePagesOfItsTarget()
    {
        // The target page for ID 1 must point at the memo list and approval quote page of target
        // 1.
        string html = await site.Client.GetStringAsync("Default.aspx?ID=1");
        Assert.Contains("src=\"memoList.aspx?types=4&id=1\"", html);
        Assert.Contains("href=\"ApprovalQuote.aspx?types=9&ID=1&ParentID=1\"", html);
    }

    [Theory]
    [InlineData("ProList.aspx?types=7&id=1", "项目一", "目标11项目", "系统项目")]
    [InlineData("ApprovalList.aspx?id=1", "审批二", "他人审批", "他人审批")]
    [InlineData("mailList.aspx?id=1", "邮件一", "邮件二", "他人邮件")]
    [InlineData("memoList.aspx?types=4&id=1", "备忘一", "备忘二", "类型5备忘")]
    [InlineData("planList.aspx?id=1", "计划一", "计划二", "计划三")]
    public async Task ListPageShowsOnlyTheRowsUnderItsTarget(string url, string shown, string hidden, string otherHidden)
    {
        // Each row names a list page for target 1, one title it must show, and two seeded titles
        // from another target, type or user that it must hide.
        string html = await site.Client.GetStringAsync(url);
        Assert.Contains(shown, html);
        Assert.DoesNotContain(hidden, html);
        Assert.DoesNotContain(otherHidden, html);
    }

    [Theory]
    [InlineData("ProQuote.aspx?types=7&id=3", "2", "SELECT TargetID FROM Projects WHERE ID=2", "3", "location.href='Default.aspx?ID=3'", "ProList.aspx?types=7&id=3", "项目二")]
    [InlineData("ProQuote.aspx?types=7&id=5", "1", "SELECT TargetID FROM Projects WHERE ID=1", "1|5", "location.href='Default.aspx?ID=5'", "ProList.aspx?types=7&id=5", "项目一")]
    [InlineData("ApprovalQuote.aspx?types=9&ID=4&ParentID=4", "2", "SELECT PID FROM MisApproval WHERE ID=2", "4", "location.href='Default.aspx?ID=4'", "ApprovalList.aspx?id=4", "审批二")]
    [InlineData("mailQuote.aspx?types=8&id=6", "2", "SELECT MID FROM MailInfo WHERE ID=2", "6", "window.parent.location.reload()", "mailList.aspx?id=6", "邮件二")]
    [InlineData("memoQuote.aspx?types=4&ID=7", "2", "SELECT MID FROM MisInfo WHERE ID=2", "7", "location.href='Default.aspx?ID=7'", "memoList.aspx?types=4&id=7", "备忘二")]
    [InlineData("planQuote.aspx?types=5&ID=8", "2", "SELECT MID FROM MisPlan WHERE ID=2", "8", "window.opener.location.reload()", "planList.aspx?id=8", "计划二")]
    public async Task QuotePageLinksTheChosenItemToTheTarget(string url, string item, string sql, string linked, string script, string list, string title)
    {
        Assert.Contains(script, await site.Post(site.Client, url, "ProID", item, "Button1", "引用"));
        // The column holds targets as text: a project already under target 1 that is quoted into
        // target 5 reads "1|5", so links are appended after a bar.
        Assert.Equal(linked, site.Sql(sql));
        Assert.Contains(title, await site.Client.GetStringAsync(list));
    }

    [Theory]
    [InlineData("ApprovalQuote.aspx?types=9&ID=4&ParentID=4", "4", "SELECT PID FROM MisApproval WHERE ID=4")]
    [InlineData("mailQuote.aspx?types=8&id=6", "4", "SELECT MID FROM MailInfo WHERE ID=4")]
    [InlineData("memoQuote.aspx?types=4&ID=7", "5", "SELECT MID FROM MisInfo WHERE ID=5")]
    [InlineData("planQuote.aspx?types=5&ID=8", "4", "SELECT MID FROM MisPlan WHERE ID=4")]
    public async Task QuotePageLeavesAnotherUsersItemAlone(string url, string item, string sql)
    {
        await site.Post(site.Client, url, "ProID", item, "Button1", "引用");
        // Quoting an item seeded for another user must leave its link at 1.
        Assert.Equal("1", site.Sql(sql));
    }

    [Fact]
    public async Task QuotePageShowsTheChosenPageAndCountsThePages()
    {
        // 16 projects that are not the system's, 15 to a page
        string html = await site.Client.GetStringAsync("ProQuote.aspx?types=7&id=1&CurrentPage=2");
        // With 16 rows at 15 a page, page 2 holds one row, so a single radio button appears, and
        // the page count and picker both reach 2.
        Assert.Single(Regex.Matches(html, "type=\"radio\""));
        Assert.Contains("<span id=\"PageSize\">2</span>", html);
        Assert.Contains("<option value=\"2\">2</option>", html);
    }

    [Fact]
    public async Task QuotePageWithNothingChosenChangesNothing()
    {
        string before = site.Sql("SELECT MID FROM MisInfo");
        // Posting without a ProID must produce no redirect script, and the whole MID column must
        // read the same before and after.
        Assert.DoesNotContain("location.href", await site.Post(site.Client, "memoQuote.aspx?types=4&ID=9", "Button1", "引用"));
        Assert.Equal(before, site.Sql("SELECT MID FROM MisInfo"));
    }
}
