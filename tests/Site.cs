/*
 * Starts a private copy of the site for the tests and gives them HTTP and database access to it.
 * The constructor copies src into a temp folder and removes its App_Data. It then runs start.sh on
 * the copy with a free port in PORT, waits for the login page, seeds extra rows through sqlite3,
 * and signs the shared client in. Dispose stops the process and deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

// The site started through start.sh on a spare port, with its own copy of the web root and a fresh database.
public class Site : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "mis-" + Guid.NewGuid().ToString("N"));
    readonly Process process;
    public readonly string Url;
    public readonly HttpClient Client;

    public Site()
    {
        string repo = AppContext.BaseDirectory;
        // Walks up from the test binary folder to the first ancestor holding start.sh, which
        // serves as the repository root.
        while (!File.Exists(Path.Combine(repo, "start.sh")))
        {
            repo = Path.GetDirectoryName(repo);
        }
        Run("cp", "-r", Path.Combine(repo, "src"), root);
        Run("rm", "-rf", Path.Combine(root, "App_Data"));
        // Binding port 0 lets the system choose a free loopback port; the listener stops right
        // away so the site can bind it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
        listener.Stop();
        ProcessStartInfo start = new ProcessStartInfo("bash") { ArgumentList = { Path.Combine(repo, "start.sh"), root } };
        start.Environment["PORT"] = new Uri(Url).Port.ToString();
        process = Process.Start(start);
        Client = NewClient();
        // Tries every half second and gives up after 240 failures, about two minutes.
        for (int i = 0; !Answers(); i++)
        {
            if (i == 240) throw new TimeoutException("the site did not start");
            Thread.Sleep(500);
        }
        // rows that no list of target 1 may show, other users' items, and projects enough for a second page
        Sql("INSERT INTO Projects (Title, TargetID, IsSystem) VALUES ('系统项目', '1', 1), ('目标11项目', '11', 0);"
            + "INSERT INTO MisApproval (Title, Inputer, PID) VALUES ('他人审批', 'other', 1);"
            + "INSERT INTO MailInfo (Title, MID, UserID) VALUES ('他人邮件', 1, 2);"
            + "INSERT INTO MisInfo (Title, MID, Type, Inputer) VALUES ('类型5备忘', 1, 5, 'admin'), ('他人备忘', 1, 4, 'other');"
            + "INSERT INTO MisPlan (Title, MID, Inputer) VALUES ('他人计划', 1, 'other');"
            + "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 12) INSERT INTO Projects (Title) SELECT '分页项目' FROM n;");
        // Signs in with ReturnUrl Default.aspx?ID=1, so the response is that target page, which
        // the check expects to mention ProList.aspx; the shared client keeps the auth cookie.
        string signedIn = Post(Client, "Login.aspx?ReturnUrl=%2fDefault.aspx%3fID%3d1", "TxtUserName", "admin", "TxtPassword", "admin888", "Button1", "登录").Result;
        if (!signedIn.Contains("ProList.aspx")) throw new Exception("the seeded user could not sign in");
    }

    bool Answers()
    {
        try
        {
            // Connection failures surface from Result as AggregateException and count as not
            // ready, as does any non-success status.
            return Client.GetAsync("Login.aspx").Result.IsSuccessStatusCode;
        }
        catch (AggregateException)
        {
            return false;
        }
    }

    public HttpClient NewClient()
    {
        return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url), Timeout = TimeSpan.FromMinutes(2) };
    }

    // Posts the page back as a browser does: its hidden fields, then the given name and value pairs.
    public async Task<string> Post(HttpClient client, string url, params string[] pairs)
    {
        // Fetches the page first so its hidden WebForms fields, such as view state, go back with
        // the post.
        string html = await client.GetStringAsync(url);
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(html, "<input type=\"hidden\"[^>]*>"))
        {
            // A missing name or value becomes an empty string, and a repeated name keeps its last
            // value.
            form[Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value] = Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value;
        }
        for (int i = 0; i < pairs.Length; i += 2)
        {
            // Pairs are read as name then value and override hidden fields of the same name, so
            // the array must have even length.
            form[pairs[i]] = pairs[i + 1];
        }
        HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form));
        return await response.Content.ReadAsStringAsync();
    }

    public string Sql(string sql)
    {
        return Run("sqlite3", Path.Combine(root, "App_Data", "mis.db"), sql).Trim();
    }

    static string Run(string file, params string[] args)
    {
        // Standard output is read to the end before WaitForExit, so a full pipe cannot stall the
        // child.
        ProcessStartInfo info = new ProcessStartInfo(file, args) { RedirectStandardOutput = true };
        using (Process p = Process.Start(info))
        {
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    public void Dispose()
    {
        // Waiting for the exit means the folder is deleted only after the site process has ended.
        Run("kill", process.Id.ToString());
        process.WaitForExit();
        Directory.Delete(root, true);
    }
}
