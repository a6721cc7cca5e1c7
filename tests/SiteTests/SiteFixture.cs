/*
 * Sets up one shared test environment for the "site" xUnit collection. It builds a database file
 * in the temp folder from the site's schema.sql, hands it to Program.Listen, and starts xsp4 under
 * mono on a free loopback port. It then polls until the login page answers. Tests reach the pages
 * through Browser, which keeps cookies and rebuilds ASP.NET postbacks from the returned HTML, and
 * read each response as a WebPage. Execute and Scalar work on the same Database object, so tests
 * can seed rows and check what the pages stored. Dispose ends xsp4, stops the listener and then
 * deletes the database file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using SqlServerStandIn;
using Xunit;

namespace SiteTests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a fresh database made from schema.sql, and xsp4 on the
    /// built site (stubs/xsp4), for every test of the "site" collection.
    /// </summary>
    public sealed class SiteFixture : IDisposable
    {
        public readonly string SiteRoot;
        /// <summary>
        /// A new Guid in the name gives every fixture instance its own file, so two test runs never
        /// share rows. Dispose deletes it.
        /// </summary>
        readonly string databaseFile = Path.Combine(Path.GetTempPath(), "site-tests-" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// This one Database object is the one passed to Program.Listen and the one that Execute
        /// and Scalar query, so direct SQL and the pages see the same data.
        /// </summary>
        readonly Database database;
        readonly TcpListener standIn;
        readonly Process xsp;
        readonly Uri baseUri;

        public SiteFixture()
        {
            // This walks up from the test output folder until a folder holds Plasticadmin.sln. If
            // none does, GetDirectoryName finally returns null and Path.Combine throws
            // ArgumentNullException.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Plasticadmin.sln"))) root = Path.GetDirectoryName(root);
            SiteRoot = Path.Combine(root, "Plasticadmin");

            database = new Database(databaseFile, Path.Combine(SiteRoot, "database", "schema.sql"));
            standIn = Program.Listen(database);

            // Port 0 makes the OS pick an unused port. The listener is stopped at once so that the
            // port is free for xsp4 to bind.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            baseUri = new Uri("http://localhost:" + port + "/");

            string xsp4 = Path.Combine(root, "stubs", "xsp4", "bin", "xsp4.exe");
            // The paths are wrapped in quotes so that folders with spaces reach xsp4.exe as single
            // arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + xsp4 + "\" --root \"" + SiteRoot + "\" --port " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            xsp = Process.Start(start);
            // The output and error streams are redirected and read asynchronously into empty
            // handlers. This drains both pipes, so xsp4 cannot stall on a full pipe buffer while
            // it runs.
            xsp.OutputDataReceived += (s, e) => { };
            xsp.ErrorDataReceived += (s, e) => { };
            xsp.BeginOutputReadLine();
            xsp.BeginErrorReadLine();

            // The first request compiles the login page, which takes a while under Mono.
            for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
            {
                // The loop polls every 500 ms for up to three minutes, each time with a new
                // Browser. Until the deadline, connection failures thrown through .Result as
                // AggregateException are swallowed. After the deadline the filter is false, so the
                // exception propagates.
                try
                {
                    // .Result blocks the constructor until the request finishes. A reply that is
                    // not a 200 is not an exception, so the loop simply waits and tries again.
                    if (NewBrowser().GetAsync("src/AdminLogin.aspx").Result.Status == 200) break;
                }
                catch (AggregateException) when (DateTime.Now < end)
                {
                }
                // This also ends the loop when the page keeps answering with a non-200 status
                // until time runs out.
                if (DateTime.Now >= end) throw new TimeoutException("xsp4 did not serve the login page");
            }
        }

        /// <summary>A short random text that keeps a test's names apart from the others'.</summary>
        public static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Form fields by control ID, from ID, value pairs.</summary>
        public static Dictionary<string, string> Fields(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            // The pairs are read two at a time, ID then value. For example, Fields("txtName", "a",
            // "txtNum", "3") gives {txtName: a, txtNum: 3}. A repeated ID keeps its last value,
            // and an odd count makes pairs[i + 1] throw IndexOutOfRangeException.
            for (int i = 0; i < pairs.Length; i += 2) fields[pairs[i]] = pairs[i + 1];
            return fields;
        }

        /// <summary>A manager's search: an empty value and a value that no row has each get their message.</summary>
        public static async Task SearchNeedsAValueAndSaysWhenNothingIsFound(Browser b, WebPage list, string tag)
        {
            // Both posts use the same list page and its original view state, so the second search
            // does not depend on the first. The second value puts a fixed prefix before the tag,
            // so no row can hold it.
            Assert.Contains("查询的值不能为空！", (await b.PostAsync(list, Fields("txtValue", ""), "btnSeach")).Html);
            Assert.Contains("查询的信息不存在！", (await b.PostAsync(list, Fields("txtValue", "无" + tag), "btnSeach")).Html);
        }

        public Browser NewBrowser()
        {
            // Each Browser has its own cookie container, so a new one starts with no session and
            // is logged out.
            return new Browser(baseUri);
        }

        /// <summary>
        /// The login page is fetched first so that its hidden fields go into the post. The post
        /// clicks the image button imgLogin, and the session cookie it gets stays in the returned
        /// Browser. Nothing checks that the login worked; a later page shows that.
        /// </summary>
        public async Task<Browser> LoginAsync(string name = "admin", string password = "admin")
        {
            Browser browser = NewBrowser();
            WebPage login = await browser.GetAsync("src/AdminLogin.aspx");
            await browser.PostAsync(login, new Dictionary<string, string> { { "txtName", name }, { "txtPwd", password } }, "imgLogin");
            return browser;
        }

        /// <summary>Runs SQL on the site's database, e.g. to put in rows that only the public site writes.</summary>
        public Result Execute(string sql, params (string Name, object Value)[] parameters)
        {
            // The parameters become a dictionary, so a repeated name throws ArgumentException.
            // Only the last result that Database.Execute yields is used, and an empty sequence
            // makes Last throw. An error text in that result is thrown, so bad SQL fails the test
            // where it runs.
            Result result = database.Execute(sql, parameters.ToDictionary(p => p.Name, p => p.Value)).Last();
            if (result.Error != null) throw new InvalidOperationException(result.Error);
            return result;
        }

        public object Scalar(string sql, params (string Name, object Value)[] parameters)
        {
            // This is the first column of the first row, as the database hands it back; the tests
            // cast counts and ids to long. A query with no rows fails here on the index.
            return Execute(sql, parameters).Rows[0][0];
        }

        public void Dispose()
        {
            // Kill(true) ends mono and any child processes. WaitForExit ensures the site no longer
            // uses the database when the listener stops and the file is deleted.
            xsp.Kill(true);
            xsp.WaitForExit();
            standIn.Stop();
            File.Delete(databaseFile);
        }
    }

    /// <summary>
    /// xUnit creates one SiteFixture for all classes marked [Collection("site")], disposes it after
    /// the last of them, and does not run tests of one collection in parallel.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    /// <summary>A page as the browser got it.</summary>
    public sealed class WebPage
    {
        public int Status;
        /// <summary>
        /// This is the URL of the request that produced the response. After redirects it is the
        /// last page reached, which tests check with EndsWith.
        /// </summary>
        public Uri Url;
        public string Html;

        /// <summary>The value of the input whose name is id or ends with $id.</summary>
        public string Value(string id)
        {
            // The first input matches whose name is id or ends with "$" + id. For example,
            // "txtName" finds name="ctl00$Main$txtName" but not "xtxtName". This returns null when
            // there is no such input and "" when the input has no value attribute. Tests rely on
            // that difference.
            Match m = Regex.Match(Html, "<input[^>]*name=\"([^\"]*\\$)?" + Regex.Escape(id) + "\"[^>]*>");
            if (!m.Success) return null;
            Match value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
            return value.Success ? WebUtility.HtmlDecode(value.Groups[1].Value) : "";
        }
    }

    /// <summary>Keeps the session cookie, follows redirects and posts forms as a browser does.</summary>
    public sealed class Browser
    {
        /// <summary>
        /// The single HttpClient keeps the ASP.NET session cookie in its CookieContainer for every
        /// request of this Browser. HttpClientHandler follows redirects by default.
        /// </summary>
        readonly HttpClient http;

        public Browser(Uri baseUri)
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = baseUri };
        }

        public Task<WebPage> GetAsync(string path)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Get, path));
        }

        /// <summary>
        /// Posts the page's form with every field it holds (hidden fields such as __VIEWSTATE and
        /// __EVENTVALIDATION included), the given fields changed (by control ID), and the clicked
        /// button (x/y for an image button), or, as a link's __doPostBack does, the event target
        /// (the end of its name) and argument; a drop-down's auto-postback is found too. A check box
        /// that is given a value is checked.
        /// Files go with the form as multipart/form-data.
        /// </summary>
        public Task<WebPage> PostAsync(WebPage page, Dictionary<string, string> fields = null, string button = null,
            string target = null, string argument = "", Dictionary<string, (string Name, byte[] Data)> files = null)
        {
            // Only the first form on the page is used. Singleline lets the pattern cross lines,
            // and the lazy .*? stops at the first </form>.
            string form = Regex.Match(page.Html, "<form[^>]*>.*?</form>", RegexOptions.Singleline).Value;
            var values = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(form, "<input[^>]*>"))
            {
                // An input with no type attribute counts as text. The type is lowercased so that
                // "Submit" and "submit" are treated alike.
                string name = Attribute(input.Value, "name"), type = (Attribute(input.Value, "type") ?? "text").ToLowerInvariant();
                // Inputs without a name are never posted. File inputs are left out here and added
                // only in the multipart branch.
                if (name == null || type == "file") continue;
                if (type == "image" || type == "submit")
                {
                    // Buttons that were not clicked are dropped, as in a browser. Otherwise the
                    // page could not tell which button fired.
                    if (button == null || !Matches(name, button)) continue;
                    if (type == "image")
                    {
                        // An image button sends click coordinates instead of a value; any x and y
                        // make ASP.NET raise its click.
                        values.Add(new KeyValuePair<string, string>(name + ".x", "1"));
                        values.Add(new KeyValuePair<string, string>(name + ".y", "1"));
                    }
                    else values.Add(new KeyValuePair<string, string>(name, Attribute(input.Value, "value") ?? ""));
                    continue;
                }
                // An unchecked check box or radio button is left out, unless a given field names
                // it. In that case it is added here and gets its value from the field loop below.
                // The "checked" test looks for the text anywhere in the tag.
                if ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked") && fields?.Keys.Any(k => Matches(name, k)) != true) continue;
                // This uses the tag's value attribute. Without one, a check box or radio button
                // sends "on", as browsers do, and other inputs send "".
                values.Add(new KeyValuePair<string, string>(name, Attribute(input.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : "")));
            }
            foreach (Match area in Regex.Matches(form, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                values.Add(new KeyValuePair<string, string>(Attribute(area.Value, "name"), WebUtility.HtmlDecode(area.Groups[1].Value).TrimStart('\r', '\n')));

            foreach (Match select in Regex.Matches(form, "<select[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // This takes the selected option, or the first option when none is selected, which
                // is what a browser submits. An option without a value attribute sends "".
                Match option = Regex.Match(select.Groups[1].Value, "<option[^>]*selected[^>]*>");
                if (!option.Success) option = Regex.Match(select.Groups[1].Value, "<option[^>]*>");
                values.Add(new KeyValuePair<string, string>(Attribute(select.Value, "name"), Attribute(option.Value, "value") ?? ""));
            }

            foreach (var field in fields ?? new Dictionary<string, string>())
            {
                // Each given field replaces the value of the first collected name that matches its
                // ID, keeping the full name. For example, txtNum on "ctl00$txtNum" gives
                // (ctl00$txtNum, "3"). An ID with nothing to replace throws and names the page, so
                // a wrong ID fails instead of being ignored.
                int i = values.FindIndex(v => Matches(v.Key, field.Key));
                if (i < 0) throw new ArgumentException("no field " + field.Key + " on " + page.Url);
                values[i] = new KeyValuePair<string, string>(values[i].Key, field.Value);
            }
            if (target != null)
            {
                // The control's full name sits in __doPostBack('…') inside an attribute. There the
                // quote is encoded as &#39; and may be preceded by a backslash. Group 1 is the
                // whole name, which must end in "$" + target, for example "ctl00$Main$GridView1".
                // A drop-down's auto-postback script has the same form.
                Match link = Regex.Match(form, "__doPostBack\\(\\\\?&#39;([^&\\\\]*\\$" + Regex.Escape(target) + ")\\\\?&#39;");
                if (!link.Success) throw new ArgumentException("no link " + target + " on " + page.Url);
                // The form's hidden __EVENTTARGET and __EVENTARGUMENT fields are removed first, so
                // each is sent once, with the new values.
                values.RemoveAll(v => v.Key == "__EVENTTARGET" || v.Key == "__EVENTARGUMENT");
                values.Add(new KeyValuePair<string, string>("__EVENTTARGET", link.Groups[1].Value));
                values.Add(new KeyValuePair<string, string>("__EVENTARGUMENT", argument));
            }

            // The action is HTML-decoded so that &amp; in a query string becomes &. It is resolved
            // against the page's URL, and an empty action posts back to that same URL.
            string action = WebUtility.HtmlDecode(Attribute(Regex.Match(form, "<form[^>]*>").Value, "action") ?? "");
            HttpContent content = new FormUrlEncodedContent(values);
            // With files, every field becomes its own string part. Each file input on the form
            // then gets a part. An input with no entry in files gets the default pair, so it is
            // sent with no bytes and an empty file name.
            if (files != null)
            {
                var multipart = new MultipartFormDataContent();
                foreach (var v in values) multipart.Add(new StringContent(v.Value), "\"" + v.Key + "\"");
                foreach (Match input in Regex.Matches(form, "<input[^>]*type=\"file\"[^>]*>"))
                {
                    string name = Attribute(input.Value, "name");
                    var file = files.FirstOrDefault(f => Matches(name, f.Key));
                    var data = new ByteArrayContent(file.Value.Data ?? new byte[0]);
                    data.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                    // Quoting the names keeps the $ signs of ASP.NET control names intact in the
                    // Content-Disposition header.
                    multipart.Add(data, "\"" + name + "\"", "\"" + (file.Value.Name ?? "") + "\"");
                }
                content = multipart;
            }
            return SendAsync(new HttpRequestMessage(HttpMethod.Post, new Uri(page.Url, action)) { Content = content });
        }

        static bool Matches(string name, string id)
        {
            // The "$" prefix means only whole ID segments match. For example, "btnOK" matches
            // "ctl00$btnOK" but not "ctl00$xbtnOK".
            return name == id || name.EndsWith("$" + id);
        }

        static string Attribute(string tag, string name)
        {
            // Only double-quoted attributes that follow whitespace are found. The name is not
            // regex-escaped, so callers pass plain attribute names. A missing attribute returns
            // null, so callers can supply their own default.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        async Task<WebPage> SendAsync(HttpRequestMessage request)
        {
            // The body is read before the response is disposed. The status is not checked, so
            // error pages come back as a WebPage with their status.
            using (HttpResponseMessage response = await http.SendAsync(request))
            {
                return new WebPage
                {
                    Status = (int)response.StatusCode,
                    Url = response.RequestMessage.RequestUri,
                    Html = await response.Content.ReadAsStringAsync(),
                };
            }
        }
    }
}
