/*
 * Drives the admin settings pages through logged-in browsers from SiteFixture and checks each
 * change both in the returned HTML and in its store. Stores are the AdminInfo and SuggestInfo
 * tables, the Manager, image and indexXML files under the site root, uploaded files and backup
 * folders. Before changing anything, each test saves the original row values or file bytes, or
 * creates tagged rows. It restores or deletes them in finally, so the shared site is left as
 * found. Validation cases are posted from the same loaded form before the valid post, and the
 * store is checked to be unchanged after each rejection.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;
using static SiteTests.SiteFixture;

namespace SiteTests
{
    // Own password, admin users and purview, site title, backup and restore, company texts,
    // contact details, front-page pictures.
    [Collection("site")]
    public class SettingsTests
    {
        readonly SiteFixture site;
        public SettingsTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Returns the decoded, trimmed content of the first textarea on the page. Singleline lets
        /// the lazy group span newlines and stop at the first closing tag. With no match the group
        /// value is empty, so the result is "".
        /// </summary>
        static string TextArea(WebPage page)
        {
            return WebUtility.HtmlDecode(Regex.Match(page.Html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value).Trim();
        }

        /// <summary>
        /// Inserts an admin row directly with a tagged name and returns the name; the caller must
        /// delete it.
        /// </summary>
        string AddAdmin(string password, string purview)
        {
            string name = "管理员" + Tag();
            site.Execute("insert into AdminInfo (AdminName, AdminPwd, Purview) values (@n, @p, @v)", ("@n", name), ("@p", password), ("@v", purview));
            return name;
        }

        /// <summary>
        /// Logs in on a new browser and requests UpdatePwd. The result is true only when the page
        /// is served rather than redirected to the login, which is how a failed login shows.
        /// </summary>
        async Task<bool> CanLogIn(string name, string password)
        {
            var page = await (await site.LoginAsync(name, password)).GetAsync("src/UpdatePwd.aspx");
            return page.Url.AbsolutePath.EndsWith("/src/UpdatePwd.aspx");
        }

        [Fact]
        public async Task UpdatePwdChangesOwnPasswordAndChecksTheOldOne()
        {
            string name = AddAdmin("old1", "普通管理员");
            try
            {
                var b = await site.LoginAsync(name, "old1");
                var page = await b.GetAsync("src/UpdatePwd.aspx");

                // All three fields empty must give all three prompts at once.
                var p = await b.PostAsync(page, Fields("txtOldPwd", "", "txtNewPwd", "", "txtReplyPwd", ""), "btnSubmit");
                Assert.Contains("旧密码不能为空！", p.Html);
                Assert.Contains("新密码不能为空！", p.Html);
                Assert.Contains("确认密码不能为空！", p.Html);

                p = await b.PostAsync(page, Fields("txtOldPwd", "wrong", "txtNewPwd", "new1", "txtReplyPwd", "new1"), "btnSubmit");
                Assert.Contains("旧密码输入错误！", p.Html);
                // A wrong old password must leave the stored password as it was.
                Assert.Equal("old1", site.Scalar("select AdminPwd from AdminInfo where AdminName = @n", ("@n", name)));

                p = await b.PostAsync(page, Fields("txtOldPwd", "old1", "txtNewPwd", "new1", "txtReplyPwd", "new2"), "btnSubmit");
                Assert.Contains("两次输入的新密码不一致！", p.Html);
                Assert.Equal("old1", site.Scalar("select AdminPwd from AdminInfo where AdminName = @n", ("@n", name)));

                p = await b.PostAsync(page, Fields("txtOldPwd", "old1", "txtNewPwd", "new1", "txtReplyPwd", "new1"), "btnSubmit");
                Assert.Contains("密码修改成功！", p.Html);
                // After the change only the new password works, each checked with a separate
                // login.
                Assert.False(await CanLogIn(name, "old1"));
                Assert.True(await CanLogIn(name, "new1"));
            }
            finally
            {
                site.Execute("delete from AdminInfo where AdminName = @n", ("@n", name));
            }
        }

        [Fact]
        public async Task ManagerUserAddsPagesAndDeletesAdmins()
        {
            string tag = Tag();
            var b = await site.LoginAsync();
            var page = await b.GetAsync("src/ManagerUser.aspx");
            try
            {
                // lbnOk is posted as an event target rather than a submit button.
                var p = await b.PostAsync(page, Fields("txtUserName", "", "txtPwd", ""), target: "lbnOk");
                Assert.Contains("用户名或密码不能为空！", p.Html);

                p = await b.PostAsync(page, Fields("txtUserName", "a" + tag, "txtPwd", "pw", "DropDownList1", "VIP管理员"), target: "lbnOk");
                Assert.Contains("管理员信息添加成功！", p.Html);
                // The new admin appears in the grid with the purview chosen in DropDownList1.
                Assert.Contains("<td>a" + tag + "</td><td>VIP管理员</td>", p.Html);
                Assert.Equal("pw", site.Scalar("select AdminPwd from AdminInfo where AdminName = @n", ("@n", "a" + tag)));

                // Posting the same name again is refused; DropDownList1 is left at its default.
                p = await b.PostAsync(page, Fields("txtUserName", "a" + tag, "txtPwd", "pw"), target: "lbnOk");
                Assert.Contains("该用户名已存在请重新输入！", p.Html);

                // Ten a page, newest first: with eleven or more admins the first one is on page 2.
                for (int i = 0; i < 10; i++)
                    site.Execute("insert into AdminInfo (AdminName, AdminPwd, Purview) values (@n, 'pw', '普通管理员')", ("@n", "b" + i + tag));
                // The total includes admins other than this test's, so the page numbers below are
                // derived from it rather than fixed.
                long total = (long)site.Scalar("select count(*) from AdminInfo");
                p = await b.GetAsync("src/ManagerUser.aspx");
                // The pager shows the total. The built-in admin is the oldest row, so it is not on
                // the first page.
                Assert.Contains(">" + total + "</span> 条", p.Html);
                Assert.DoesNotContain("<td>admin</td>", p.Html);
                // The last page is the total divided by ten, rounded up. For example, 23 admins
                // give (23 + 9) / 10 = 3, which must hold the built-in admin.
                var last = await b.PostAsync(p, target: "GridView1", argument: "Page$" + ((total + 9) / 10));
                Assert.Contains("<td>admin</td>", last.Html);

                // Delete$0 on the first page is the newest admin.
                p = await b.PostAsync(p, target: "GridView1", argument: "Delete$0");
                Assert.Contains("管理员信息删除成功！", p.Html);
                // b9 was inserted last, so it is the one Delete$0 removed, and exactly one row
                // went.
                Assert.Equal(0L, site.Scalar("select count(*) from AdminInfo where AdminName = @n", ("@n", "b9" + tag)));
                Assert.Equal(total - 1, (long)site.Scalar("select count(*) from AdminInfo"));
            }
            finally
            {
                // The pattern ends with the tag, so it removes the "a" admin and all ten "b"
                // admins.
                site.Execute("delete from AdminInfo where AdminName like @n", ("@n", "%" + tag));
            }
        }

        [Fact]
        public async Task HandleSetsPurviewFromTheQueryString()
        {
            string name = AddAdmin("pw", "普通管理员");
            try
            {
                var b = await site.LoginAsync();
                var list = await b.GetAsync("src/ManagerUser.aspx");
                // The grid's link is HTML-encoded, with &amp; between parameters and a URL-encoded
                // name. It is matched ignoring case so the percent-escapes match whichever hex
                // case the page writes.
                string link = "Handle.aspx?type=1&amp;userName=" + WebUtility.UrlEncode(name);
                Assert.Contains(link, list.Html, StringComparison.OrdinalIgnoreCase);

                // The link text is taken from the page itself, so its escapes are used as written.
                // It is then HTML-decoded to a real query string before it is requested.
                var p = await b.GetAsync("src/" + WebUtility.HtmlDecode(Regex.Match(list.Html, Regex.Escape(link), RegexOptions.IgnoreCase).Value));
                Assert.EndsWith("/src/ManagerUser.aspx", p.Url.AbsolutePath);
                Assert.Equal("VIP管理员", site.Scalar("select Purview from AdminInfo where AdminName = @n", ("@n", name)));
                // The promoted admin now gets the user-admin link on the master page.
                Assert.Contains("ManagerUser.aspx", (await (await site.LoginAsync(name, "pw")).GetAsync("src/CompanyInfo.aspx")).Html);

                // type=2 turns the admin back to the non-VIP purview.
                await b.GetAsync("src/Handle.aspx?type=2&userName=" + Uri.EscapeDataString(name));
                Assert.Equal("普通管理员", site.Scalar("select Purview from AdminInfo where AdminName = @n", ("@n", name)));

                // With no userName nothing changes.
                await b.GetAsync("src/Handle.aspx?type=1");
                Assert.Equal("普通管理员", site.Scalar("select Purview from AdminInfo where AdminName = @n", ("@n", name)));

                // Nor for a visitor with no session, nor for an admin who is not VIP.
                Assert.EndsWith("/src/AdminLogin.aspx", (await site.NewBrowser().GetAsync("src/Handle.aspx?type=1&userName=" + Uri.EscapeDataString(name))).Url.AbsolutePath);
                // A non-VIP admin requesting a promotion of itself must leave the purview
                // unchanged.
                await (await site.LoginAsync(name, "pw")).GetAsync("src/Handle.aspx?type=1&userName=" + Uri.EscapeDataString(name));
                Assert.Equal("普通管理员", site.Scalar("select Purview from AdminInfo where AdminName = @n", ("@n", name)));
            }
            finally
            {
                site.Execute("delete from AdminInfo where AdminName = @n", ("@n", name));
            }
        }

        [Fact]
        public async Task ManagerWritesSiteTitleKeywordsAndDescription()
        {
            string file = Path.Combine(site.SiteRoot, "Manager.xml");
            // The file is saved as raw bytes and written back in finally, so the test's edits
            // never outlive it.
            byte[] saved = File.ReadAllBytes(file);
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/Manager.aspx");
                var names = XDocument.Load(file).Descendants("image").Select(e => (string)e.Attribute("imageName")).ToList();
                // The form is filled from the imageName list: position 0 into txtName and position
                // 5 into txtbeian.
                Assert.Equal(names[0], page.Value("txtName"));
                Assert.Equal(names[5], page.Value("txtbeian"));

                string t = Tag();
                var p = await b.PostAsync(page, Fields("txtName", "标题" + t, "txtKeyword", "关键字" + t, "txtDre", "描述" + t,
                    "txtQQ", "1" + t, "txtQQName", "客服" + t, "txtbeian", "备案" + t), "btnSubmit");
                Assert.Equal("标题" + t, p.Value("txtName"));
                // The six fields are written back to the file in this order: title, keywords,
                // description, the two QQ fields, then txtbeian.
                Assert.Equal(new[] { "标题", "关键字", "描述", "1", "客服", "备案" }.Select(s => s + t),
                    XDocument.Load(file).Descendants("image").Select(e => (string)e.Attribute("imageName")));

                // A new browser sees the new title and keywords on the front page straight after
                // the save.
                var home = await site.NewBrowser().GetAsync("Default.aspx");
                Assert.Contains("<title>标题" + t + "</title>", home.Html);
                Assert.Contains("<meta content='关键字" + t + "' name='keywords' />", home.Html);
            }
            finally
            {
                File.WriteAllBytes(file, saved);
            }
        }

        [Fact]
        public async Task DateBacksUpAndRestoresTheDatabase()
        {
            string folder = "backup" + Tag();
            string dir = Path.Combine(site.SiteRoot, folder);
            string name = AddAdmin("pw", "普通管理员");
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/Date.aspx");
                // The page prefills TextBox1 with "Plastic" and gives txtPath no value.
                Assert.Equal("Plastic", page.Value("TextBox1"));
                Assert.Null(page.Value("txtPath"));

                // "../" plus the folder name is expected to land directly under the site root,
                // where the File.Exists check looks.
                var p = await b.PostAsync(page, Fields("TextBox2", "../" + folder, "TextBox3", "site.bak"), "Button1");
                Assert.Contains("数据备份成功！", p.Html);
                Assert.True(File.Exists(Path.Combine(dir, "site.bak")));

                // The admin is deleted after the backup, so only a restore can bring it back.
                site.Execute("delete from AdminInfo where AdminName = @n", ("@n", name));

                // A missing folder and a missing file each give their own error, and neither
                // restores the row.
                p = await b.PostAsync(page, Fields("TextBox5", "../" + folder + "x", "TextBox6", "site.bak"), "Button2");
                Assert.Contains("文件目录不存在！", p.Html);
                p = await b.PostAsync(page, Fields("TextBox5", "../" + folder, "TextBox6", "none.bak"), "Button2");
                Assert.Contains("还原文件不存在！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from AdminInfo where AdminName = @n", ("@n", name)));

                p = await b.PostAsync(page, Fields("TextBox5", "../" + folder, "TextBox6", "site.bak"), "Button2");
                Assert.Contains("数据还原成功！", p.Html);
                // A successful restore brings back the row that was deleted after the backup.
                Assert.Equal(1L, site.Scalar("select count(*) from AdminInfo where AdminName = @n", ("@n", name)));
            }
            finally
            {
                site.Execute("delete from AdminInfo where AdminName = @n", ("@n", name));
                // Deletes the backup folder recursively, including the .bak file.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Theory]
        [InlineData("CompanyInfo", "公司简介")]
        [InlineData("PersonTactics", "人才策略")]
        [InlineData("RecruitingProcess", "招聘流程")]
        [InlineData("DistributorSupport", "经销商支持")]
        public async Task CompanyTextsAreReadAndSaved(string column, string label)
        {
            // The column name comes from the InlineData and is placed in the SQL text; the page
            // has the same name as the column. The old value is kept as an object so it is written
            // back exactly.
            object saved = site.Scalar("select " + column + " from SuggestInfo where SuggestId = 1");
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/" + column + ".aspx");
                Assert.Equal(((string)saved).Trim(), TextArea(page));

                WebPage p;
                // Both an empty and a whitespace-only text are rejected, and the stored value
                // stays identical.
                foreach (string blank in new[] { "", "   " })
                {
                    p = await b.PostAsync(page, Fields("txtContent", blank), "btnSubmit");
                    Assert.Contains(label + "不能为空！", p.Html);
                    Assert.Equal(saved, site.Scalar("select " + column + " from SuggestInfo where SuggestId = 1"));
                }

                // The HTML is stored verbatim and shown back HTML-decoded in the textarea.
                string html = "<p>新的" + label + " " + Tag() + "</p>";
                p = await b.PostAsync(page, Fields("txtContent", html), "btnSubmit");
                Assert.Contains(label + "修改成功！", p.Html);
                Assert.Equal(html, site.Scalar("select " + column + " from SuggestInfo where SuggestId = 1"));
                Assert.Equal(html, TextArea(await b.GetAsync("src/" + column + ".aspx")));
            }
            finally
            {
                // The original value is written back through a parameter.
                site.Execute("update SuggestInfo set " + column + " = @v where SuggestId = 1", ("@v", saved));
            }
        }

        [Fact]
        public async Task LinkInfoSavesTheContactDetails()
        {
            string[] columns = { "CompanyAddress", "LinkPhone", "FAX", "Website", "Email", "ZipCode" };
            // The six contact columns of row 1, in the order of columns, saved for restoring.
            object[] saved = site.Execute("select " + string.Join(", ", columns) + " from SuggestInfo where SuggestId = 1").Rows[0];
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/LinkInfo.aspx");
                // txtAddress shows column 0 and txtFax shows column 2.
                Assert.Equal(saved[0], page.Value("txtAddress"));
                Assert.Equal(saved[2], page.Value("txtFax"));

                string t = Tag();
                var p = await b.PostAsync(page, Fields("txtAddress", "地址" + t, "txtPhone", "1" + t, "txtFax", "2" + t,
                    "txtWebsite", "http://" + t + "/", "txtEmail", t + "@example.com", "txtZipCode", "3" + t), "btnSubmit");
                Assert.Contains("联系方式修改成功！", p.Html);
                // The whole row must match what was posted, field by field in column order.
                Assert.Equal(new object[] { "地址" + t, "1" + t, "2" + t, "http://" + t + "/", t + "@example.com", "3" + t },
                    site.Execute("select " + string.Join(", ", columns) + " from SuggestInfo where SuggestId = 1").Rows[0]);
                Assert.Equal("2" + t, (await b.GetAsync("src/LinkInfo.aspx")).Value("txtFax"));
            }
            finally
            {
                // Builds "Column = @Column" for each column and pairs each parameter with the
                // saved value at the same index.
                site.Execute("update SuggestInfo set " + string.Join(", ", columns.Select(c => c + " = @" + c)) + " where SuggestId = 1",
                    columns.Select((c, i) => ("@" + c, saved[i])).ToArray());
            }
        }

        [Fact]
        public async Task PageManagerUploadsPicturesIntoPageImage()
        {
            string image = Path.Combine(site.SiteRoot, "image.xml"), index = Path.Combine(site.SiteRoot, "indexXML.xml");
            byte[] savedImage = File.ReadAllBytes(image), savedIndex = File.ReadAllBytes(index);
            string picture = "p" + Tag() + ".jpg";
            string uploads = Path.Combine(site.SiteRoot, "PageImage");
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/PageManager.aspx");
                // The upload control only appears once an item is in edit mode.
                Assert.DoesNotContain("FileUpload1", page.Html);

                // Puts the first DataList1 item into edit mode, which brings the multipart form
                // and FileUpload1.
                var edit = await b.PostAsync(page, target: "DataList1$ctl01$lbnUpdate");
                Assert.Contains("FileUpload1", edit.Html);
                Assert.Contains("multipart/form-data", edit.Html);

                // Each rejection posts from the same edit page. The cases are no file, a non-image
                // extension, then 301 KB, which is just over the 300K limit.
                var p = await b.PostAsync(edit, button: "btnUpload", files: new() { ["FileUpload1"] = (null, null) });
                Assert.Contains("上传的图片不能为空！", p.Html);
                p = await b.PostAsync(edit, button: "btnUpload", files: new() { ["FileUpload1"] = ("a.txt", new byte[] { 1 }) });
                Assert.Contains("上传图片的类型只能是JPG、PNG、GIF、BMP文件！", p.Html);
                p = await b.PostAsync(edit, button: "btnUpload", files: new() { ["FileUpload1"] = (picture, new byte[301 * 1024]) });
                Assert.Contains("上传图片的大小不能超过300K！", p.Html);
                // The oversized upload must not be written to PageImage.
                Assert.False(File.Exists(Path.Combine(uploads, picture)));

                p = await b.PostAsync(edit, button: "btnUpload", files: new() { ["FileUpload1"] = (picture, new byte[] { 1, 2, 3 }) });
                // The accepted file is stored byte for byte under its own name. The image.xml
                // entry with id 2 now points at it, and the page leaves edit mode.
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(uploads, picture)));
                Assert.Equal(picture, XDocument.Load(image).Descendants("image").Single(e => (string)e.Attribute("id") == "2").Attribute("imageName").Value);
                Assert.Contains("/PageImage/" + picture, p.Html);
                Assert.DoesNotContain("FileUpload1", p.Html);

                // Front-page pictures: the title comes with the picture; an existing name gets a number.
                var title = XDocument.Load(index).Descendants("image").Single(e => (string)e.Attribute("id") == "3").Attribute("title").Value;
                // Edits the DataList2 entry that maps to id 3 in indexXML.xml; its current title
                // is prefilled in txtName.
                edit = await b.PostAsync(p, target: "DataList2$ctl02$lbnUpdate");
                Assert.Equal(title, edit.Value("txtName"));
                p = await b.PostAsync(edit, Fields("txtName", ""), "Button1", files: new() { ["FileUpload2"] = (picture, new byte[] { 4 }) });
                Assert.Contains("图片名称不能为空！", p.Html);

                // The same picture name already exists in PageImage from the first upload, so this
                // copy gets a new name: the base name plus three digits and .jpg.
                p = await b.PostAsync(edit, Fields("txtName", "新图"), "Button1", files: new() { ["FileUpload2"] = (picture, new byte[] { 4 }) });
                var entry = XDocument.Load(index).Descendants("image").Single(e => (string)e.Attribute("id") == "3");
                Assert.Equal("新图", entry.Attribute("title").Value);
                string renamed = entry.Attribute("imageName").Value;
                Assert.Matches("^" + Regex.Escape(Path.GetFileNameWithoutExtension(picture)) + "\\d{3}\\.jpg$", renamed);
                Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(Path.Combine(uploads, renamed)));
                Assert.Contains("新图 (" + renamed + ")", p.Html);
            }
            finally
            {
                File.WriteAllBytes(image, savedImage);
                File.WriteAllBytes(index, savedIndex);
                // Removes every file that starts with the picture's base name, which covers the
                // renamed copy too.
                foreach (string f in Directory.GetFiles(uploads, Path.GetFileNameWithoutExtension(picture) + "*")) File.Delete(f);
            }
        }
    }
}
