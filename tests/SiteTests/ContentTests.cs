/*
 * Drives the site's admin pages through a logged-in browser from the shared fixture, checking both
 * the rendered HTML and the database rows behind them for news, product types, products, picture
 * items and distributors, plus paging of search results. Pages are fetched with GET and driven by
 * postbacks of form fields, a button, uploaded files or a GridView command such as Delete$0 or
 * Page$2. Rows are also set up and checked directly through site.Execute and site.Scalar with
 * parameters. Each test puts its own tag at the end of every name it creates, and its finally
 * block deletes rows and uploaded files matching that tag, so data is removed even when an assert
 * fails.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using static SiteTests.SiteFixture;

namespace SiteTests
{
    // News, products and product types, honours, projects, quality reports, distributors.
    [Collection("site")]
    public class ContentTests
    {
        /// <summary>
        /// Fixture shared by every test in the "site" collection; xUnit runs the tests of one
        /// collection one after another.
        /// </summary>
        readonly SiteFixture site;
        public ContentTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Builds the upload map for the single FileUpload1 control: control name to (file name,
        /// bytes).
        /// </summary>
        static Dictionary<string, (string Name, byte[] Data)> File1(string name, byte[] data) => new() { ["FileUpload1"] = (name, data) };

        /// <summary>
        /// Messages for a wrong picture type and a picture over 300K; the tests trip them with a
        /// .txt, .doc or .exe file and with 301 * 1024 = 308224 zero bytes.
        /// </summary>
        const string BadType = "上传图片的类型只能是JPG、PNG、GIF、BMP文件！", TooBig = "上传图片的大小不能超过300K！";

        [Fact]
        public async Task NewsAreAddedUnderTheListedTypeEditedShownSearchedPagedAndDeleted()
        {
            // The title prefixes used below (一, 二, 改, 页) all end with this tag, so the cleanup's
            // like '%tag' catches every news row this test makes, the ten paging rows included.
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                await b.GetAsync("src/NewManger.aspx?typeId=2");   // AddNew adds under the type listed last.
                var page = await b.GetAsync("src/AddNew.aspx");

                // Empty content is rejected the same way as an empty title, and nothing is stored
                // before the valid post.
                var p = await b.PostAsync(page, Fields("txtTitle", "一" + tag, "txtContent", ""), "btnSubmit");
                Assert.Contains("新闻标题或内容不能为空！", p.Html);
                p = await b.PostAsync(page, Fields("txtTitle", "一" + tag, "txtContent", "<p>内容一</p>"), "btnSubmit");
                Assert.Contains("新闻添加成功！", p.Html);
                await b.PostAsync(page, Fields("txtTitle", "二" + tag, "txtContent", "<p>内容二</p>"), "btnSubmit");
                // Both posts land under type 2, the type listed just before; Scalar gives count(*)
                // as a long, hence 2L.
                Assert.Equal(2L, site.Scalar("select count(*) from NewInfo where NewTitle like @t and NewTypeId = 2", ("@t", "%" + tag)));

                long id = (long)site.Scalar("select NewId from NewInfo where NewTitle = @t", ("@t", "一" + tag));
                // The type 1 list must not show them, so the list really filters by typeId.
                Assert.DoesNotContain(tag, (await b.GetAsync("src/NewManger.aspx?typeId=1")).Html);
                var list = await b.GetAsync("src/NewManger.aspx?typeId=2");
                Assert.Contains("ShowNew.aspx?titleId=" + id + "\">一" + tag + "<", list.Html);
                Assert.Contains("二" + tag, list.Html);

                var edit = await b.GetAsync("src/AddNew.aspx?titleId=" + id);
                Assert.Equal("一" + tag, edit.Value("txtTitle"));
                // The edit page renders the stored HTML encoded inside the content box rather than
                // as markup.
                Assert.Contains("&lt;p&gt;内容一&lt;/p&gt;", edit.Html);
                // Only the title is changed; 293 then shows the content and type 2 are kept from
                // the form as the edit page carried them.
                p = await b.PostAsync(edit, Fields("txtTitle", "改" + tag), "btnSubmit");
                Assert.Contains("新闻修改成功！", p.Html);
                Assert.Equal("<p>内容一</p>", site.Scalar("select NewContent from NewInfo where NewTitle = @t and NewTypeId = 2", ("@t", "改" + tag)));

                var shown = await b.GetAsync("src/ShowNew.aspx?titleId=" + id);
                Assert.Contains("改" + tag, shown.Html);
                Assert.Contains("行业新闻", shown.Html);
                Assert.Contains("<p>内容一</p>", shown.Html);

                // An empty search is refused with a message instead of listing everything.
                p = await b.PostAsync(list, Fields("txtNewTitle", ""), "btnSeach");
                Assert.Contains("查询新闻的标题不能为空！", p.Html);
                // Searching for 二 leaves it alone in the grid, which is why Delete$0 below deletes
                // that row and not the edited one.
                p = await b.PostAsync(list, Fields("txtNewTitle", "二" + tag), "btnSeach");
                Assert.DoesNotContain("改" + tag, p.Html);
                p = await b.PostAsync(p, target: "GridView1", argument: "Delete$0");
                Assert.Contains("新闻信息删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from NewInfo where NewTitle = @t", ("@t", "二" + tag)));

                // Ten a page, newest first: with ten newer ones the edited news is alone on page 2.
                for (int i = 0; i < 10; i++)
                    site.Execute("insert into NewInfo (NewTitle, NewContent, NewDate, NewTypeId) values (@t, 'x', '2026-12-25', 2)", ("@t", "页" + i + tag));
                // Eleven rows are now under type 2: the edited news plus ten newer ones, so ten
                // fit on page 1 and the pager label shows 2 pages.
                list = await b.GetAsync("src/NewManger.aspx?typeId=2");
                Assert.Contains("lbPage\">2<", list.Html);
                Assert.DoesNotContain("改" + tag, list.Html);
                p = await b.PostAsync(list, target: "GridView1", argument: "Page$2");
                Assert.Contains("改" + tag, p.Html);
                // Page 2 holds only the edited news; none of the ten newer rows, such as 页0, may
                // spill onto it.
                Assert.DoesNotContain("页0" + tag, p.Html);
            }
            finally
            {
                site.Execute("delete from NewInfo where NewTitle like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task ProductTypesAreAddedRenamedAndDeletedOnlyWhenNoProductHasThem()
        {
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                // Adding a type, a duplicate, a rename and deletion all go through this manager
                // page and UpdateProductType.aspx.
                var page = await b.GetAsync("src/ProductTypeManager.aspx");
                // An empty name is refused, and adding the same name twice is refused at 337, so
                // type names stay unique.
                var p = await b.PostAsync(page, Fields("txtValue", ""), "btnAdd");
                Assert.Contains("查询的值不能为空！", p.Html);
                p = await b.PostAsync(page, Fields("txtValue", "管" + tag), "btnAdd");
                Assert.Contains("产品类别添加成功！", p.Html);
                Assert.Contains("<td>管" + tag + "</td>", p.Html);
                p = await b.PostAsync(page, Fields("txtValue", "管" + tag), "btnAdd");
                Assert.Contains("该产品类别已存在，请重新输入！", p.Html);
                long id = (long)site.Scalar("select ProductTypeId from ProducTypeInfo where ProductType = @t", ("@t", "管" + tag));

                var rename = await b.GetAsync("src/UpdateProductType.aspx?ProductTypeId=" + id);
                Assert.Equal("管" + tag, rename.Value("txtValue"));
                p = await b.PostAsync(rename, Fields("txtValue", "板" + tag), "btnAdd");
                // A successful rename redirects back to the manager page, checked by the final
                // URL's path, where the new name is listed.
                Assert.EndsWith("/src/ProductTypeManager.aspx", p.Url.AbsolutePath);
                Assert.Contains("<td>板" + tag + "</td>", p.Html);

                // The Delete$n row index is the number of types with a smaller id, e.g. five older
                // types give "Delete$5"; this counts on the grid listing all types by ascending id
                // on one page.
                string delete = "Delete$" + site.Scalar("select count(*) from ProducTypeInfo where ProductTypeId < @id", ("@id", id));
                // A product of this type must block the delete; after it is removed at 351 the
                // same command succeeds.
                site.Execute("insert into ProductInfo (ProductName, ProductTypeId, IsCommend) values (@n, @id, '0')", ("@n", "品" + tag), ("@id", id));
                p = await b.PostAsync(p, target: "GridView1", argument: delete);
                Assert.Contains("用产品属于该类别，不能删除！", p.Html);
                site.Execute("delete from ProductInfo where ProductName = @n", ("@n", "品" + tag));
                p = await b.PostAsync(p, target: "GridView1", argument: delete);
                Assert.Contains("产品类别删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from ProducTypeInfo where ProductTypeId = @id", ("@id", id)));
            }
            finally
            {
                // Products go first, then the types they refer to.
                site.Execute("delete from ProductInfo where ProductName like @t", ("@t", "%" + tag));
                site.Execute("delete from ProducTypeInfo where ProductType like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task ProductsAreAddedWithPicturesEditedShownSearchedAndDeleted()
        {
            // The picture name begins with p plus the tag, so the finally block can delete every
            // stored copy by that prefix.
            string tag = Tag(), picture = "p" + tag + ".jpg", uploads = Path.Combine(site.SiteRoot, "ProductImage");
            // Two types are made directly; their ids are read back as strings because they are the
            // dropdown's option values.
            site.Execute("insert into ProducTypeInfo (ProductType) values (@a)", ("@a", "甲" + tag));
            site.Execute("insert into ProducTypeInfo (ProductType) values (@b)", ("@b", "乙" + tag));
            string first = site.Scalar("select ProductTypeId from ProducTypeInfo where ProductType = @a", ("@a", "甲" + tag)).ToString();
            string second = site.Scalar("select ProductTypeId from ProducTypeInfo where ProductType = @b", ("@b", "乙" + tag)).ToString();
            // Column order matters: index 0 id, 1 picture, 2 IsCommend, 3 type id, 4 description.
            const string row = "select ProductId, ProductImage, IsCommend, ProductTypeId, ProductInfo from ProductInfo where ProductName = @n";
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/AddProduct.aspx");
                Assert.Contains("<option value=\"" + second + "\">乙" + tag + "</option>", page.Html);

                // An empty name, a non-picture file and an oversized picture are each refused, and
                // 384 confirms that no row was stored under either new type.
                var p = await b.PostAsync(page, Fields("txtName", "", "DropDownList1", first), "btnSubmit");
                Assert.Contains("产品的名称不能为空！", p.Html);
                p = await b.PostAsync(page, Fields("txtName", "一" + tag, "DropDownList1", first), "btnSubmit", files: File1("a.txt", new byte[] { 1 }));
                Assert.Contains(BadType, p.Html);
                p = await b.PostAsync(page, Fields("txtName", "一" + tag, "DropDownList1", first), "btnSubmit", files: File1(picture, new byte[301 * 1024]));
                Assert.Contains(TooBig, p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from ProductInfo where ProductTypeId in (@a, @b)", ("@a", first), ("@b", second)));

                // A ticked CheckBox1 posts "on" and is stored as IsCommend "1"; the second product
                // leaves it out and gets "0" at 396.
                p = await b.PostAsync(page, Fields("txtName", "一" + tag, "DropDownList1", first, "CheckBox1", "on", "txtInfo", "<p>耐压</p>"), "btnSubmit",
                    files: File1(picture, new byte[] { 1 }));
                Assert.Contains("产品信息添加成功！", p.Html);
                // Same picture name as the first product, so the second upload must be stored
                // under a new name rather than overwrite the first file.
                await b.PostAsync(page, Fields("txtName", "二" + tag, "DropDownList1", second), "btnSubmit", files: File1(picture, new byte[] { 2 }));
                object[] one = site.Execute(row, ("@n", "一" + tag)).Rows[0], two = site.Execute(row, ("@n", "二" + tag)).Rows[0];
                // The first product keeps the uploaded file name unchanged, and the file holds
                // exactly the posted byte.
                Assert.Equal(new object[] { picture, "1", long.Parse(first) }, new[] { one[1], one[2], one[3] });
                Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(Path.Combine(uploads, picture)));
                // A picture whose name is taken gets a three-digit number.
                Assert.Matches("^p" + tag + "\\d{3}\\.jpg$", (string)two[1]);
                Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Path.Combine(uploads, (string)two[1])));
                Assert.Equal("0", two[2]);

                var edit = await b.GetAsync("src/AddProduct.aspx?ProductId=" + one[0]);
                Assert.Equal("一" + tag, edit.Value("txtName"));
                Assert.Contains("selected=\"selected\" value=\"" + first + "\"", edit.Html);
                Assert.Contains("src=\"../ProductImage/" + picture + "\"", edit.Html);
                // Looks for checked within the 120 characters after the first CheckBox1 in the
                // page, that is, on the checkbox's own tag.
                Assert.Contains("checked", edit.Html.Substring(edit.Html.IndexOf("CheckBox1"), 120));
                // The edit posts no file, so 405 expects the picture, the recommend flag and the
                // description to be kept while the type moves to the second one.
                p = await b.PostAsync(edit, Fields("txtName", "改" + tag, "DropDownList1", second), "btnSubmit");
                Assert.Contains("产品信息修改成功！", p.Html);
                Assert.Equal(new object[] { picture, "1", long.Parse(second), "<p>耐压</p>" }, site.Execute(row, ("@n", "改" + tag)).Rows[0][1..]);

                var shown = await b.GetAsync("src/ShowProduct.aspx?ProductId=" + one[0]);
                Assert.Contains("改" + tag, shown.Html);
                Assert.Contains("乙" + tag, shown.Html);
                Assert.Contains("../ProductImage/" + picture, shown.Html);
                Assert.Contains("<p>耐压</p>", shown.Html);

                var list = await b.GetAsync("src/ProductManager.aspx");
                Assert.Contains("ShowProduct.aspx?ProductId=" + one[0] + "\">改" + tag + "<", list.Html);
                // A product whose type is gone is still listed and opened for editing.
                site.Execute("insert into ProductInfo (ProductName, ProductTypeId, IsCommend, ProductImage, ProductInfo) values (@n, 0, '0', '', '')", ("@n", "孤" + tag));
                Assert.Contains("孤" + tag, (await b.GetAsync("src/ProductManager.aspx")).Html);
                object orphan = site.Scalar("select ProductId from ProductInfo where ProductName = @n", ("@n", "孤" + tag));
                // A product whose type id 0 matches no type must still open for editing with
                // status 200 rather than an error page.
                Assert.Equal(200, (await b.GetAsync("src/AddProduct.aspx?ProductId=" + orphan)).Status);
                await SearchNeedsAValueAndSaysWhenNothingIsFound(b, list, tag);
                // DropDownList1 "1" searches by type name; both 改 (moved to 乙 at 403) and 二 (added
                // under 乙) are found.
                p = await b.PostAsync(list, Fields("DropDownList1", "1", "txtValue", "乙" + tag), "btnSeach");
                Assert.Contains("改" + tag, p.Html);
                Assert.Contains("二" + tag, p.Html);
                Assert.Contains("查询的信息不存在！", (await b.PostAsync(list, Fields("DropDownList1", "1", "txtValue", "无" + tag), "btnSeach")).Html);
                // Without DropDownList1 the search is by name, leaving 二 alone in the grid so
                // Delete$0 removes it.
                p = await b.PostAsync(list, Fields("txtValue", "二" + tag), "btnSeach");
                Assert.DoesNotContain("改" + tag, p.Html);
                p = await b.PostAsync(p, target: "GridView1", argument: "Delete$0");
                Assert.Contains("产品信息删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from ProductInfo where ProductName = @n", ("@n", "二" + tag)));
            }
            finally
            {
                // Removes the products, including the orphan, then the two types, then every
                // stored picture copy.
                site.Execute("delete from ProductInfo where ProductName like @t", ("@t", "%" + tag));
                site.Execute("delete from ProducTypeInfo where ProductType like @t", ("@t", "%" + tag));
                foreach (string f in Directory.GetFiles(uploads, "p" + tag + "*")) File.Delete(f);
            }
        }

        // Ten rows a page: eleven found, then twenty newer rows that the search leaves out.
        [Theory]
        [InlineData("NewManger.aspx?typeId=2", "txtNewTitle", null, "insert into NewInfo (NewTitle, NewContent, NewDate, NewTypeId) values (@n, 'x', '2026-12-25', 2)", "NewInfo", "NewTitle")]
        [InlineData("ProductManager.aspx", "txtValue", "0", "insert into ProductInfo (ProductName, ProductTypeId, IsCommend, UploadDate) values (@n, 0, '0', '2099-' || @i)", "ProductInfo", "ProductName")]
        [InlineData("ReportInfoManager.aspx", "txtValue", null, "insert into ReporInfo (ReportName, ReportImage) values (@n, '')", "ReporInfo", "ReportName")]
        [InlineData("DistributorManager.aspx", "txtValue", "0", "insert into DistributorInfo (DistributorName, Area) values (@n, '华东')", "DistributorInfo", "DistributorName")]
        [InlineData("QuestionManager.aspx", "txtValue", null, "insert into QuestionInfo (QuestionName, QuestionInfo, QuestionDate) values (@n, 'x', '2026-12-25')", "QuestionInfo", "QuestionName")]
        [InlineData("ResumeManager.aspx", "txtNewTitle", null, "insert into ResumeInfo (TrueName, Sex, IsLook) values (@n, '男', '0')", "ResumeInfo", "TrueName")]
        public async Task SearchResultsStayFilteredOnTheNextPage(string manager, string box, string by, string insert, string table, string nameColumn)
        {
            // Eleven rows named found and twenty named other, the same tag ending both so one
            // cleanup removes all 31.
            string tag = Tag(), found = "页" + tag, other = "杂" + tag;
            try
            {
                // Only the product insert uses @i, giving UploadDate values from '2099-100' to
                // '2099-130'.
                for (int i = 0; i < 31; i++)
                    site.Execute(insert, ("@n", i < 11 ? found : other), ("@i", 100 + i));
                var b = await site.LoginAsync();
                var list = await b.GetAsync("src/" + manager);
                // Lists with a DropDownList1 get its value posted as well; the others only post
                // the search box.
                var p = await b.PostAsync(list, by == null ? Fields(box, found) : Fields("DropDownList1", by, box, found), "btnSeach");
                Assert.Contains("lbTotl\">11<", p.Html);
                // Page 2 of eleven found rows must still hold a found row and none of the other
                // twenty, and keep the total of 11, so the search filter survives the paging
                // postback.
                p = await b.PostAsync(p, target: "GridView1", argument: "Page$2");
                Assert.Contains(found, p.Html);
                Assert.DoesNotContain(other, p.Html);
                Assert.Contains("lbTotl\">11<", p.Html);
            }
            finally
            {
                // Table and column come from the inline data; every inserted name ends with the
                // tag.
                site.Execute("delete from " + table + " where " + nameColumn + " like @n", ("@n", "%" + tag));
            }
        }

        [Theory]
        [InlineData("AddHonor", "HonorManager", "ShowHonor", "HonorId", "HonorInfo", "HonorTitle", "HonorContent", "HonorImage",
            "荣誉名称不能为空！", "荣誉信息", "荣誉文章删除成功！")]
        [InlineData("AddProject", "ProjectManager", "ShowProject", "ProjectId", "ProjectInfo", "ProjectName", "ProjectInfo", "ProjectImage",
            "工程名称不能为空！", "案例信息", "成功案例删除成功！")]
        [InlineData("AddReport", "ReportInfoManager", "ShowReportInfo", "ReportId", "ReporInfo", "ReportName", "ReportImage", "ReporImage",
            "质检报告的名称不能为空！", "质检报告信息", "质检报告信息删除成功！")]
        public async Task PictureItemsAreAddedEditedShownSearchedAndDeleted(string add, string manager, string show, string key,
            string table, string nameColumn, string imageColumn, string folder, string emptyName, string saved, string deleted)
        {
            // Each item type stores pictures in its own folder, given by the inline data, and the
            // picture name carries the tag for cleanup.
            string tag = Tag(), picture = "p" + tag + ".png", uploads = Path.Combine(site.SiteRoot, folder);
            // Reads the stored picture file name of the row with a given name.
            string image = "select " + imageColumn + " from " + table + " where " + nameColumn + " = @n";
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/" + add + ".aspx");
                var p = await b.PostAsync(page, Fields("txtName", ""), "btnSubmit");
                Assert.Contains(emptyName, p.Html);
                p = await b.PostAsync(page, Fields("txtName", "一" + tag), "btnSubmit", files: File1("a.doc", new byte[] { 1 }));
                Assert.Contains(BadType, p.Html);
                p = await b.PostAsync(page, Fields("txtName", "一" + tag), "btnSubmit", files: File1(picture, new byte[301 * 1024]));
                Assert.Contains(TooBig, p.Html);
                // None of the three refused posts may have stored a row.
                Assert.Equal(0L, site.Scalar("select count(*) from " + table + " where " + nameColumn + " like @n", ("@n", "%" + tag)));

                p = await b.PostAsync(page, Fields("txtName", "一" + tag), "btnSubmit", files: File1(picture, new byte[] { 1 }));
                Assert.Contains(saved + "添加成功！", p.Html);
                await b.PostAsync(page, Fields("txtName", "二" + tag), "btnSubmit", files: File1(picture, new byte[] { 2 }));
                // The first upload keeps its name; the second, with the same file name, is renamed
                // with three digits and holds its own byte.
                Assert.Equal(picture, site.Scalar(image, ("@n", "一" + tag)));
                string renamed = (string)site.Scalar(image, ("@n", "二" + tag));
                Assert.Matches("^p" + tag + "\\d{3}\\.png$", renamed);
                Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Path.Combine(uploads, renamed)));

                object id = site.Scalar("select " + key + " from " + table + " where " + nameColumn + " = @n", ("@n", "一" + tag));
                var list = await b.GetAsync("src/" + manager + ".aspx");
                Assert.Contains(show + ".aspx?" + key + "=" + id + "\">一" + tag + "<", list.Html);

                var edit = await b.GetAsync("src/" + add + ".aspx?" + key + "=" + id);
                Assert.Equal("一" + tag, edit.Value("txtName"));
                // Editing without a file keeps the stored picture, as 509 checks.
                p = await b.PostAsync(edit, Fields("txtName", "改" + tag), "btnSubmit");
                Assert.Contains(saved + "修改成功！", p.Html);
                Assert.Equal(picture, site.Scalar(image, ("@n", "改" + tag)));

                var shown = await b.GetAsync("src/" + show + ".aspx?" + key + "=" + id);
                Assert.Contains("改" + tag, shown.Html);
                // The show page refers to the picture by a path relative to the page, under the
                // item's folder.
                Assert.Contains("../" + folder + "/" + picture, shown.Html);

                await SearchNeedsAValueAndSaysWhenNothingIsFound(b, list, tag);
                // Searching for 二 leaves it as grid row 0, so Delete$0 removes that row and the
                // edited one stays.
                p = await b.PostAsync(list, Fields("txtValue", "二" + tag), "btnSeach");
                Assert.DoesNotContain("改" + tag, p.Html);
                p = await b.PostAsync(p, target: "GridView1", argument: "Delete$0");
                Assert.Contains(deleted, p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from " + table + " where " + nameColumn + " = @n", ("@n", "二" + tag)));
            }
            finally
            {
                site.Execute("delete from " + table + " where " + nameColumn + " like @n", ("@n", "%" + tag));
                foreach (string f in Directory.GetFiles(uploads, "p" + tag + "*")) File.Delete(f);
            }
        }

        [Fact]
        public async Task DistributorsAreAddedWithPicturesEditedShownSearchedAndDeleted()
        {
            string tag = Tag(), letter = "l" + tag + ".jpg", shop = "s" + tag + ".jpg", uploads = Path.Combine(site.SiteRoot, "distributorImage");
            const string row = "select DistributorId, DelegationImage, DistributorImage, DistributorPhone, Fax from DistributorInfo where DistributorName = @n";
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/AddDistributor.aspx");
                // Posting with every field empty lists all three required-field messages together,
                // in this order.
                var p = await b.PostAsync(page, button: "btnSubmit");
                Assert.Contains("<li>经销商名称不能为空！</li><li>电话不能为空！</li><li>联系人不能为空！</li>", p.Html);
                var one = Fields("txtName", "一" + tag, "txtPhone", "021-1", "txtLinkMan", "张三", "txtArea", "华东" + tag, "txtAddress", "南京路", "txtFax", "021-2");
                // A bad file in FileUpload2 alone is enough to refuse the save, as the count after
                // it checks.
                p = await b.PostAsync(page, one, "btnSubmit", files: new() { ["FileUpload2"] = ("a.exe", new byte[] { 1 }) });
                Assert.Contains(BadType, p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from DistributorInfo where DistributorName like @n", ("@n", "%" + tag)));

                p = await b.PostAsync(page, one, "btnSubmit", files: new() { ["FileUpload1"] = (letter, new byte[] { 1 }), ["FileUpload2"] = (shop, new byte[] { 2 }) });
                Assert.Contains("经销商信息添加成功！", p.Html);
                // With no uploads both picture columns are stored as empty strings, checked at
                // 550.
                await b.PostAsync(page, Fields("txtName", "二" + tag, "txtPhone", "010-1", "txtLinkMan", "李四", "txtArea", "华北" + tag), "btnSubmit");
                object[] first = site.Execute(row, ("@n", "一" + tag)).Rows[0];
                Assert.Equal(new object[] { letter, shop }, first[1..3]);
                Assert.Equal(new object[] { "", "" }, site.Execute(row, ("@n", "二" + tag)).Rows[0][1..3]);

                var list = await b.GetAsync("src/DistributorManager.aspx");
                Assert.Contains("ShowDistributor.aspx?DistributorId=" + first[0] + "\">一" + tag + "<", list.Html);

                var edit = await b.GetAsync("src/AddDistributor.aspx?DistributorId=" + first[0]);
                Assert.Equal("华东" + tag, edit.Value("txtArea"));
                // The edit uploads a new shop picture under the same file name, so it is renamed
                // with three digits while the letter picture is kept, and phone and fax change.
                p = await b.PostAsync(edit, Fields("txtPhone", "021-9", "txtFax", "021-8"), "btnSubmit", files: new() { ["FileUpload2"] = (shop, new byte[] { 3 }) });
                Assert.Contains("经销商信息修改成功！", p.Html);
                object[] changed = site.Execute(row, ("@n", "一" + tag)).Rows[0];
                Assert.Equal(letter, changed[1]);
                Assert.Matches("^s" + tag + "\\d{3}\\.jpg$", (string)changed[2]);
                Assert.Equal(new object[] { "021-9", "021-8" }, changed[3..5]);

                var shown = await b.GetAsync("src/ShowDistributor.aspx?DistributorId=" + first[0]);
                Assert.Contains("021-9", shown.Html);
                Assert.Contains("../distributorImage/" + letter, shown.Html);
                Assert.Contains("../distributorImage/" + changed[2], shown.Html);

                await SearchNeedsAValueAndSaysWhenNothingIsFound(b, list, tag);
                // DropDownList1 "1" searches by area; 二 is in 华北, so searching 华东 plus the tag
                // must not list it.
                p = await b.PostAsync(list, Fields("DropDownList1", "1", "txtValue", "华东" + tag), "btnSeach");
                Assert.DoesNotContain("二" + tag, p.Html);
                p = await b.PostAsync(list, Fields("txtValue", "二" + tag), "btnSeach");
                Assert.DoesNotContain("一" + tag, p.Html);
                p = await b.PostAsync(p, target: "GridView1", argument: "Delete$0");
                Assert.Contains("经销商信息删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from DistributorInfo where DistributorName = @n", ("@n", "二" + tag)));
            }
            finally
            {
                site.Execute("delete from DistributorInfo where DistributorName like @n", ("@n", "%" + tag));
                // Both picture names start with a letter before the tag, so files are matched with
                // the tag anywhere in the name.
                foreach (string f in Directory.GetFiles(uploads, "*" + tag + "*")) File.Delete(f);
            }
        }
    }
}
