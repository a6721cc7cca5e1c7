/*
 * Drives the site's login page, master page and menu through a fresh or logged-in Browser from the
 * shared SiteFixture, and checks the returned HTML, final URL and database rows. Tests that add
 * rows or post forms tag their values with Tag() and remove them in finally blocks, so later tests
 * see the same data they started with. The local LogIn helper posts the login form on a given
 * browser so error pages can be inspected. site.LoginAsync is used when a test only needs a
 * logged-in session.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;
using static SiteTests.SiteFixture;

namespace SiteTests
{
    // Front page, log in and out, the master page (counts, user-admin link, navigation), menu.
    [Collection("site")]
    public class LoginTests
    {
        /// <summary>
        /// Shared fixture for the "site" collection; xUnit passes the same instance to every class
        /// in that collection and does not run those classes in parallel.
        /// </summary>
        readonly SiteFixture site;
        public LoginTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Loads the login form first so the post carries the page's own fields, then submits name
        /// and password with the imgLogin button. Returns whatever page the post ends on: the admin
        /// home on success, or the login page carrying its error text.
        /// </summary>
        static async Task<WebPage> LogIn(Browser b, string name, string pwd)
        {
            var login = await b.GetAsync("src/AdminLogin.aspx");
            return await b.PostAsync(login, new Dictionary<string, string> { { "txtName", name }, { "txtPwd", pwd } }, "imgLogin");
        }

        [Fact]
        public async Task FrontPageShowsTitleAndMetaFromManagerXml()
        {
            // The imageName attributes of Manager.xml in document order; positions 0, 1 and 2 are
            // the title, keywords and description that the front page renders.
            var names = XDocument.Load(Path.Combine(site.SiteRoot, "Manager.xml")).Descendants("image")
                .Select(e => (string)e.Attribute("imageName")).ToList();
            var page = await site.NewBrowser().GetAsync("Default.aspx");
            Assert.Equal(200, page.Status);
            Assert.Contains("<title>" + names[0] + "</title>", page.Html);
            Assert.Contains("<meta content='" + names[1] + "' name='keywords' />", page.Html);
            Assert.Contains("<meta content='" + names[2] + "' name='description' />", page.Html);
        }

        [Fact]
        public async Task LogInLandsOnCompanyInfoAndLogOutEndsTheSession()
        {
            var b = site.NewBrowser();
            var home = await LogIn(b, "admin", "admin");
            Assert.EndsWith("/src/CompanyInfo.aspx", home.Url.AbsolutePath);
            // The waiting-count text belongs to the logged-in master page, so it shows the session
            // is live.
            Assert.Contains("条留言", home.Html);

            // No fields are sent; only the imgExit button is pressed.
            var after = await b.PostAsync(home, button: "imgExit");
            Assert.EndsWith("/src/AdminLogin.aspx", after.Url.AbsolutePath);
            // Requesting an admin page again after logout must redirect, so the session itself
            // ended and not just the page changed.
            var again = await b.GetAsync("src/CompanyInfo.aspx");
            Assert.EndsWith("/src/AdminLogin.aspx", again.Url.AbsolutePath);
        }

        [Fact]
        public async Task LogInErrors()
        {
            var b = site.NewBrowser();
            var p = await LogIn(b, "nobody" + Tag(), "admin");
            Assert.EndsWith("/src/AdminLogin.aspx", p.Url.AbsolutePath);
            Assert.Contains("用户名输入错误！", p.Html);

            // Wrong password for a real name must give only the password error, not the name
            // error.
            p = await LogIn(b, "admin", "wrong" + Tag());
            Assert.Contains("密码输入错误！", p.Html);
            Assert.DoesNotContain("用户名输入错误！", p.Html);

            // Empty input gives both prompts. No text ending in "输入错误！" may appear, which rules
            // out both wrong-value messages.
            p = await LogIn(b, "", "");
            Assert.Contains("请输入用户名！", p.Html);
            Assert.Contains("请输入密码！", p.Html);
            Assert.DoesNotContain("输入错误！", p.Html);
            // None of the three failures may leave the browser logged in.
            Assert.EndsWith("/src/AdminLogin.aspx", (await b.GetAsync("src/CompanyInfo.aspx")).Url.AbsolutePath);
        }

        [Fact]
        public async Task AdminPageWithoutSessionGoesToLogin()
        {
            var page = await site.NewBrowser().GetAsync("src/CompanyInfo.aspx");
            Assert.EndsWith("/src/AdminLogin.aspx", page.Url.AbsolutePath);
            Assert.DoesNotContain("条留言", page.Html);

            // A form posted back with no session goes to the login too, and its button does nothing.
            string tag = Tag();
            // The form is fetched with a logged-in session so the post carries real page fields.
            // It is then replayed from a browser that has no session.
            var form = await (await site.LoginAsync()).GetAsync("src/ProductTypeManager.aspx");
            try
            {
                page = await site.NewBrowser().PostAsync(form, Fields("txtValue", "匿" + tag), "btnAdd");
                Assert.EndsWith("/src/AdminLogin.aspx", page.Url.AbsolutePath);
                // A zero count shows the btnAdd handler never ran.
                Assert.Equal(0L, site.Scalar("select count(*) from ProducTypeInfo where ProductType = @t", ("@t", "匿" + tag)));
            }
            finally
            {
                // Removes the row in case the handler did run, so a failure here does not leave
                // data behind.
                site.Execute("delete from ProducTypeInfo where ProductType = @t", ("@t", "匿" + tag));
            }
        }

        /// <summary>
        /// Reads the three numbers from the master page tip: waiting messages, waiting dealer
        /// applications and new resumes, in that order. Fails the test if the tip text is missing.
        /// </summary>
        static int[] Counts(WebPage page)
        {
            var m = Regex.Match(page.Html, "有 (\\d+) 条留言、(\\d+) 条经销商申请等待审核;\\s*最新收到 (\\d+) 份简历");
            Assert.True(m.Success, "lbTip not found");
            return new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value) };
        }

        [Fact]
        public async Task MasterCountsWaitingMessagesApplicationsAndNewResumes()
        {
            var b = await site.LoginAsync();
            // Counts are taken before inserting, so the test only checks the change and not the
            // absolute numbers.
            var before = Counts(await b.GetAsync("src/CompanyInfo.aspx"));

            string t = "计数" + Tag();
            // Each pair of rows differs in one flag. Only one row of each pair may be counted,
            // because every count must rise by exactly one: the message with IsPass '0' and the
            // resume inserted without IsLook '1'.
            site.Execute("insert into MessageInfo (MessageInfo, MessageDate, IsReplay, IsPass) values (@t, '2024-01-01', '0', '0')", ("@t", t));
            site.Execute("insert into MessageInfo (MessageInfo, MessageDate, IsReplay, IsPass) values (@t, '2024-01-01', '0', '1')", ("@t", t));
            site.Execute("insert into ApplicationInfo (CompanyName, LinkMan, IsPass) values (@t, 'x', '0')", ("@t", t));
            site.Execute("insert into ResumeInfo (TrueName, JobName) values (@t, 'x')", ("@t", t));
            site.Execute("insert into ResumeInfo (TrueName, JobName, IsLook) values (@t, 'x', '1')", ("@t", t));
            try
            {
                var after = Counts(await b.GetAsync("src/CompanyInfo.aspx"));
                Assert.Equal(new[] { before[0] + 1, before[1] + 1, before[2] + 1 }, after);
            }
            finally
            {
                // All rows inserted above share the tagged text, so each table is cleaned with a
                // single match on it.
                site.Execute("delete from MessageInfo where MessageInfo = @t", ("@t", t));
                site.Execute("delete from ApplicationInfo where CompanyName = @t", ("@t", t));
                site.Execute("delete from ResumeInfo where TrueName = @t", ("@t", t));
            }
        }

        [Fact]
        public async Task UserAdminLinkOnlyForVipAdmin()
        {
            var vip = await site.LoginAsync();
            // The default site.LoginAsync account sees the user-admin link.
            Assert.Contains("href=\"ManagerUser.aspx\"", (await vip.GetAsync("src/CompanyInfo.aspx")).Html);

            string name = "普通" + Tag();
            // An admin with the non-VIP purview value, which is the opposite of 'VIP管理员' used
            // elsewhere.
            site.Execute("insert into AdminInfo (AdminName, AdminPwd, Purview) values (@n, 'pw1', '普通管理员')", ("@n", name));
            try
            {
                var home = await LogIn(site.NewBrowser(), name, "pw1");
                Assert.EndsWith("/src/CompanyInfo.aspx", home.Url.AbsolutePath);
                Assert.DoesNotContain("ManagerUser.aspx", home.Html);
            }
            finally
            {
                site.Execute("delete from AdminInfo where AdminName = @n", ("@n", name));
            }
        }

        [Fact]
        public async Task MenuServesMenuXmlAndTheMasterLinksEveryItem()
        {
            var b = await site.LoginAsync();
            var menu = await b.GetAsync("src/Menu.aspx");
            // Menu.aspx must return menu.xml unchanged apart from surrounding whitespace.
            string file = File.ReadAllText(Path.Combine(site.SiteRoot, "src", "menu.xml"));
            Assert.Equal(file.Trim(), menu.Html.Trim());

            var master = await b.GetAsync("src/CompanyInfo.aspx");
            Assert.Contains("CreateInfo(0)", master.Html);
            // For each group, the master page must have an element with id "menu" plus the group
            // id, and a link to each of the group's item URLs.
            foreach (var g in XDocument.Parse(file).Descendants("group"))
            {
                Assert.Contains("id=\"menu" + (string)g.Attribute("id") + "\"", master.Html);
                foreach (var url in g.Elements("item").Select(i => (string)i.Attribute("url")))
                {
                    Assert.Contains("href=\"" + url + "\"", master.Html);
                    // Each menu target is loaded from its own new login, so state left by one page
                    // cannot make another page pass or fail.
                    Assert.Equal(200, (await (await site.LoginAsync()).GetAsync("src/" + url)).Status);   // each in a fresh session
                }
            }

            // The frame pages: Top only has to load, and Right shows its placeholder text.
            Assert.Equal(200, (await b.GetAsync("src/Top.aspx")).Status);
            Assert.Contains("请从左侧菜单选择", (await b.GetAsync("src/Right.aspx")).Html);
        }
    }
}
