using System.Net.Http;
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
        string login = response.RequestMessage.RequestUri.PathAndQuery;
        Assert.StartsWith("/Login.aspx?ReturnUrl=", login);
        Assert.Contains("用户名或密码错误", await site.Post(visitor, login, "TxtUserName", "admin", "TxtPassword", "wrong", "Button1", "登录"));
        Assert.Contains("项目一", await site.Post(visitor, login, "TxtUserName", "admin", "TxtPassword", "admin888", "Button1", "登录"));
    }

    [Fact]
    public async Task TargetPageOpensTheListsAndQuotePagesOfItsTarget()
    {
        string html = await site.Client.GetStringAsync("Default.aspx?ID=1");
        Assert.Contains("src=\"memoList.aspx?types=4&id=1\"", html);
        Assert.Contains("href=\"ApprovalQuote.aspx?types=9&ID=1&ParentID=1\"", html);
    }

    [Theory]
    [InlineData("ProList.aspx?types=7&id=1", "项目一", "项目二", "系统项目")]
    [InlineData("ApprovalList.aspx?id=1", "审批二", "他人审批", "他人审批")]
    [InlineData("mailList.aspx?id=1", "邮件一", "邮件二", "他人邮件")]
    [InlineData("memoList.aspx?types=4&id=1", "备忘一", "备忘二", "类型5备忘")]
    [InlineData("planList.aspx?id=1", "计划一", "计划二", "分页计划")]
    public async Task ListPageShowsOnlyTheRowsUnderItsTarget(string url, string shown, string hidden, string otherHidden)
    {
        string html = await site.Client.GetStringAsync(url);
        Assert.Contains(shown, html);
        Assert.DoesNotContain(hidden, html);
        Assert.DoesNotContain(otherHidden, html);
    }
}
