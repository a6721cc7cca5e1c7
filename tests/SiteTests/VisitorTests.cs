/*
 * Drives the admin pages end to end through Browser, each test logged in as admin and covering one
 * kind of record. All tests share the SiteFixture of the "site" collection. Each test puts a
 * random Tag after every name it creates and, in its finally block, deletes rows ending in that
 * tag, so its rows are gone even when an assertion fails. Checks combine page HTML (messages,
 * links, counts on the master page) with direct queries through Scalar. Grid actions are postbacks
 * to GridView1 with Delete$n, Update$n or Page$n, where RowOf finds n.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static SiteTests.SiteFixture;

namespace SiteTests
{
    // What visitors send: applications, résumés, messages, orders and members are put in by SQL, as the
    // public site would; jobs, FAQ, replies and friend links are written through the admin pages.
    [Collection("site")]
    public class VisitorTests
    {
        readonly SiteFixture site;
        /// <summary>
        /// xUnit passes in the collection's single SiteFixture, so every test here talks to the
        /// same xsp4 process and database.
        /// </summary>
        public VisitorTests(SiteFixture site) { this.site = site; }

        // The index of the grid's data row that shows text, for Delete$i and the row's check box.
        static int RowOf(WebPage list, string text)
        {
            string grid = Regex.Match(list.Html, "<table[^>]*GridView1.*?</table>", RegexOptions.Singleline).Value;
            // Splitting the grid table on "<tr" gives the text before the first row at index 0,
            // the header row at 1 and data rows from 2 on. For example, a match in piece 3 is data
            // row 1, used as "Delete$1". Requiring i > 1 rejects both "not found" (-1) and a match
            // in the header.
            int i = Array.FindIndex(Regex.Split(grid, "<tr"), row => row.Contains(text));
            Assert.True(i > 1, text + " is not listed");
            return i - 2;
        }

        /// <summary>
        /// ASP.NET names the header row ctl01 and data rows ctl02, ctl03 and so on, so data row 0
        /// is "GridView1$ctl02$chkEach". PostAsync matches that suffix against the full control
        /// name.
        /// </summary>
        static string CheckBoxOf(WebPage list, string text) => "GridView1$ctl" + (RowOf(list, text) + 2).ToString("00") + "$chkEach";

        /// <summary>
        /// This parses the first capture group of the first match. When the pattern is not on the
        /// page, the group is "" and int.Parse throws FormatException.
        /// </summary>
        static int MasterCount(WebPage page, string pattern) => int.Parse(Regex.Match(page.Html, pattern).Groups[1].Value);

        [Fact]
        public async Task ApplicationsAreListedApprovedIntoDistributorsAndDeleted()
        {
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                // The count is read before anything is inserted, so checks compare against it and
                // not against a fixed number.
                int waiting = MasterCount(await b.GetAsync("src/ApplicationManager.aspx"), "(\\d+) 条经销商申请");
                // Both applications are stored with IsPass '0', and the count on the page must
                // rise by exactly these two.
                foreach (string name in new[] { "东" + tag, "西" + tag })
                    site.Execute("insert into ApplicationInfo (CompanyName, LinkMan, Phone, Address, FAX, Suggest, IsPass) values (@n, '王五', '021-1', '上海路1号', '021-2', '希望合作', '0')", ("@n", name));
                var list = await b.GetAsync("src/ApplicationManager.aspx");
                Assert.Equal(waiting + 2, MasterCount(list, "(\\d+) 条经销商申请"));
                long id = (long)site.Scalar("select ApplicationId from ApplicationInfo where CompanyName = @n", ("@n", "东" + tag));
                Assert.Contains("ShowApplication.aspx?ApplicationId=" + id + "\">东" + tag + "<", list.Html);

                var shown = await b.GetAsync("src/ShowApplication.aspx?ApplicationId=" + id);
                Assert.Contains("上海路1号", shown.Html);
                Assert.Contains("希望合作", shown.Html);
                // Approving with btnOK copies phone, contact, address and fax into
                // DistributorInfo. The next two checks show that these land in the distributor
                // columns and that the application row is removed.
                var p = await b.PostAsync(shown, button: "btnOK");
                Assert.Contains("该申请已通过审核，企业的信息已加入经销商信息表！", p.Html);
                var distributor = site.Execute("select DistributorPhone, LinkMan, DistributorAddress, Fax from DistributorInfo where DistributorName = @n", ("@n", "东" + tag)).Rows;
                Assert.Equal(new object[] { "021-1", "王五", "上海路1号", "021-2" }, distributor[0]);
                Assert.Equal(0L, site.Scalar("select count(*) from ApplicationInfo where CompanyName = @n", ("@n", "东" + tag)));

                list = await b.GetAsync("src/ApplicationManager.aspx");
                // The list is loaded again, so RowOf reads the grid as it now stands, without the
                // approved application.
                p = await b.PostAsync(list, target: "GridView1", argument: "Delete$" + RowOf(list, "西" + tag));
                Assert.Contains("申请表信息删除成功！", p.Html);
                Assert.DoesNotContain("西" + tag, p.Html);
                // A deleted application must not have become a distributor; only btnOK copies one
                // over.
                Assert.Equal(0L, site.Scalar("select count(*) from DistributorInfo where DistributorName = @n", ("@n", "西" + tag)));
            }
            finally
            {
                // Approval moves a row into DistributorInfo, so cleanup clears both tables by tag.
                site.Execute("delete from ApplicationInfo where CompanyName like @t", ("@t", "%" + tag));
                site.Execute("delete from DistributorInfo where DistributorName like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task JobsAreAddedWithTheirLineBreaksEditedShownAndDeleted()
        {
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/AddJobInfo.aspx");
                // The add page stays reused for later posts, and each post carries its original
                // empty view state, so every post from it adds a new job and none edits one.
                Assert.Contains("职位名称不能为空！", (await b.PostAsync(page, Fields("txtJobName", ""), "btnSubmit")).Html);
                // The job type must be an existing option value, two spaces included. The CRLF in
                // the description is stored as <br/>, as the query below shows.
                var p = await b.PostAsync(page, Fields("txtJobName", "注塑" + tag, "drpJobType", "兼  职", "txtNum", "3", "txtAddress", "苏州", "txtJobInfo", "能倒班\r\n有经验"), "btnSubmit");
                Assert.Contains("招聘信息添加成功！", p.Html);
                await b.PostAsync(page, Fields("txtJobName", "质检" + tag, "txtNum", "1"), "btnSubmit");
                var row = site.Execute("select JobId, JobType, JobNum, JobInfo from JobInfo where JobName = @n", ("@n", "注塑" + tag)).Rows[0];
                // row[1..] skips JobId. JobNum comes back as the long 3, and the description holds
                // <br/> in place of the line break.
                Assert.Equal(new object[] { "兼  职", 3L, "能倒班<br/>有经验" }, row[1..]);

                // A JobId in the query opens the add page in edit mode, with the fields filled
                // from the row and <br/> turned back into a line break in the text area.
                var edit = await b.GetAsync("src/AddJobInfo.aspx?JobId=" + row[0]);
                Assert.Equal("苏州", edit.Value("txtAddress"));
                Assert.Contains("<option selected=\"selected\" value=\"兼  职\">", edit.Html);
                Assert.Contains(">\r\n能倒班\r\n有经验</textarea>", edit.Html);
                // Only the name is changed. Every other field is posted as loaded, so the check
                // below shows that one edit leaves the stored <br/> as it was.
                p = await b.PostAsync(edit, Fields("txtJobName", "注塑技工" + tag), "btnSubmit");
                Assert.Contains("招聘信息修改成功！", p.Html);
                Assert.Equal("能倒班<br/>有经验", site.Scalar("select JobInfo from JobInfo where JobName = @n", ("@n", "注塑技工" + tag)));

                var shown = await b.GetAsync("src/ShowJobInfo.aspx?JobId=" + row[0]);
                Assert.Contains("注塑技工" + tag, shown.Html);
                Assert.Contains("能倒班<br/>有经验", shown.Html);

                var list = await b.GetAsync("src/JobInfoManager.aspx");
                Assert.Contains("ShowJobInfo.aspx?JobId=" + row[0] + "\">注塑技工" + tag + "<", list.Html);
                // The list is read again after the edit, and the job added second is deleted by
                // its row; the renamed job must remain.
                p = await b.PostAsync(list, target: "GridView1", argument: "Delete$" + RowOf(list, "质检" + tag));
                Assert.Contains("招聘信息删除成功！", p.Html);
                Assert.DoesNotContain("质检" + tag, p.Html);
                Assert.Contains("注塑技工" + tag, p.Html);
            }
            finally
            {
                site.Execute("delete from JobInfo where JobName like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task ResumesAreSearchedShownAsReadAndDeleted()
        {
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                const string NewResumes = "最新收到 (\\d+) 份简历";
                int unread = MasterCount(await b.GetAsync("src/ResumeManager.aspx"), NewResumes);
                // Both résumés are inserted without setting IsLook. The new-résumé count rises by
                // two, and viewing one later sets IsLook to "1".
                foreach (string name in new[] { "李" + tag, "韩" + tag })
                    site.Execute("insert into ResumeInfo (TrueName, Sex, Phone, JobName, WorkExperience) values (@n, '男', '138', '注塑工', '五年<br/>两家厂')", ("@n", name));
                var list = await b.GetAsync("src/ResumeManager.aspx");
                Assert.Equal(unread + 2, MasterCount(list, NewResumes));

                Assert.Contains("查询的应聘者名称不能为空！", (await b.PostAsync(list, Fields("txtNewTitle", ""), "btnSeach")).Html);
                Assert.Contains("查询的信息不存在！", (await b.PostAsync(list, Fields("txtNewTitle", "无" + tag), "btnSeach")).Html);
                // A search by name narrows the grid to the matching résumé, and the other name
                // must not appear.
                var found = await b.PostAsync(list, Fields("txtNewTitle", "李" + tag), "btnSeach");
                Assert.DoesNotContain("韩" + tag, found.Html);
                long id = (long)site.Scalar("select ResumeId from ResumeInfo where TrueName = @n", ("@n", "李" + tag));
                Assert.Contains("ShowResume.aspx?ResumeId=" + id + "\">李" + tag + "<", found.Html);

                var shown = await b.GetAsync("src/ShowResume.aspx?ResumeId=" + id);
                Assert.Contains("五年<br/>两家厂", shown.Html);
                // Opening the résumé lowers the count by one and marks it read.
                Assert.Equal(unread + 1, MasterCount(shown, NewResumes));
                Assert.Equal("1", site.Scalar("select IsLook from ResumeInfo where ResumeId = @id", ("@id", id)));

                // The search result grid holds only the searched résumé, so its row is 0. The
                // deletion is posted from that page, and the page that comes back lists the rest
                // again.
                var p = await b.PostAsync(found, target: "GridView1", argument: "Delete$0");
                Assert.Contains("简历信息删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from ResumeInfo where TrueName = @n", ("@n", "李" + tag)));
                Assert.Contains("韩" + tag, p.Html);
            }
            finally
            {
                site.Execute("delete from ResumeInfo where TrueName like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task QuestionsAreAddedEditedShownSearchedAndDeleted()
        {
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                var page = await b.GetAsync("src/AddQuestion.aspx");
                // A name with an empty description is rejected with the validation message.
                Assert.Contains("问题名称或问题描述不能为空！", (await b.PostAsync(page, Fields("txtName", "订货" + tag, "txtQuestionInfo", ""), "btnSubmit")).Html);
                // The description is stored with its HTML tags, and the show page writes them out
                // unescaped, as the check below shows.
                var p = await b.PostAsync(page, Fields("txtName", "订货" + tag, "txtQuestionInfo", "<b>在线</b>下单"), "btnSubmit");
                Assert.Contains("技术支持添加成功！", p.Html);
                await b.PostAsync(page, Fields("txtName", "到货" + tag, "txtQuestionInfo", "三天"), "btnSubmit");

                long id = (long)site.Scalar("select QuestionId from QuestionInfo where QuestionName = @n", ("@n", "订货" + tag));
                var edit = await b.GetAsync("src/AddQuestion.aspx?QuestionId=" + id);
                Assert.Equal("订货" + tag, edit.Value("txtName"));
                p = await b.PostAsync(edit, Fields("txtName", "怎么订货" + tag), "btnSubmit");
                Assert.Contains("技术支持修改成功！", p.Html);

                var shown = await b.GetAsync("src/ShowQuestion.aspx?QuestionId=" + id);
                Assert.Contains("怎么订货" + tag, shown.Html);
                Assert.Contains("<b>在线</b>下单", shown.Html);

                var list = await b.GetAsync("src/QuestionManager.aspx");
                Assert.Contains("ShowQuestion.aspx?QuestionId=" + id + "\">怎么订货" + tag + "<", list.Html);
                await SearchNeedsAValueAndSaysWhenNothingIsFound(b, list, tag);
                // The search leaves only the second question in the grid, so Delete$0 on the
                // result deletes that one.
                var found = await b.PostAsync(list, Fields("txtValue", "到货" + tag), "btnSeach");
                Assert.DoesNotContain("怎么订货" + tag, found.Html);
                p = await b.PostAsync(found, target: "GridView1", argument: "Delete$0");
                Assert.Contains("常见问题信息删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from QuestionInfo where QuestionName = @n", ("@n", "到货" + tag)));
            }
            finally
            {
                site.Execute("delete from QuestionInfo where QuestionName like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task MessagesAreApprovedRepliedToAndDeletedOneOrCheckedAtATime()
        {
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                const string Waiting = "有 (\\d+) 条留言";
                int waiting = MasterCount(await b.GetAsync("src/MessageManager.aspx"), Waiting);
                // Five messages go in neither approved nor replied to. One is answered, one
                // approved without a reply, two deleted together and one deleted alone.
                foreach (string text in new[] { "价格" + tag, "样品" + tag, "广告" + tag, "垃圾" + tag, "再问" + tag })
                    site.Execute("insert into MessageInfo (MessageInfo, MessageDate, IsReplay, IsPass) values (@m, '2026-12-25', '0', '0')", ("@m", text));
                var list = await b.GetAsync("src/MessageManager.aspx");
                Assert.Equal(waiting + 5, MasterCount(list, Waiting));
                long id = (long)site.Scalar("select MessageId from MessageInfo where MessageInfo = @m", ("@m", "价格" + tag));
                Assert.Contains("ShowMessage.aspx?MessageId=" + id + "\">价格" + tag + "<", list.Html);

                var shown = await b.GetAsync("src/ShowMessage.aspx?MessageId=" + id);
                Assert.Contains("价格" + tag, shown.Html);
                // The reply box appears only after btnOK approves the message.
                Assert.DoesNotContain("txtReply", shown.Html);
                var approved = await b.PostAsync(shown, button: "btnOK");
                Assert.Contains("txtReply", approved.Html);
                Assert.Equal("1", site.Scalar("select IsPass from MessageInfo where MessageId = @id", ("@id", id)));
                Assert.Contains("回复留言不能为空！", (await b.PostAsync(approved, Fields("txtReply", ""), "btnReply")).Html);
                var p = await b.PostAsync(approved, Fields("txtReply", "每吨一万"), "btnReply");
                // A successful reply redirects to the reply list, which PostAsync follows, so Url
                // ends at that page.
                Assert.EndsWith("/src/ReplyManager.aspx", p.Url.AbsolutePath);
                Assert.Contains("每吨一万", p.Html);
                Assert.Equal("每吨一万", site.Scalar("select ReplayInfo from ReplyInfo where MessageId = @id", ("@id", id)));
                Assert.Equal("1", site.Scalar("select IsReplay from MessageInfo where MessageId = @id", ("@id", id)));

                // 不回复 with no reply stores none and leaves the message unanswered.
                long second = (long)site.Scalar("select MessageId from MessageInfo where MessageInfo = @m", ("@m", "样品" + tag));
                // The second message is approved first, so the page that comes back has the
                // btnExit button this post clicks.
                approved = await b.PostAsync(await b.GetAsync("src/ShowMessage.aspx?MessageId=" + second), button: "btnOK");
                p = await b.PostAsync(approved, Fields("txtReply", ""), "btnExit");
                Assert.DoesNotContain("txtReply", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from ReplyInfo where MessageId = @id", ("@id", second)));
                Assert.Equal("0", site.Scalar("select IsReplay from MessageInfo where MessageId = @id", ("@id", second)));

                list = await b.GetAsync("src/MessageManager.aspx");
                // The message that was approved and answered no longer appears in the message
                // list.
                Assert.DoesNotContain("价格" + tag, list.Html);
                // Ticking a check box by its full generated name and posting the lbnDel link
                // deletes every ticked row at once.
                p = await b.PostAsync(list, Fields(CheckBoxOf(list, "广告" + tag), "on", CheckBoxOf(list, "垃圾" + tag), "on"), target: "lbnDel");
                Assert.DoesNotContain("广告" + tag, p.Html);
                Assert.Contains("再问" + tag, p.Html);
                p = await b.PostAsync(p, target: "GridView1", argument: "Delete$" + RowOf(p, "再问" + tag));
                Assert.DoesNotContain("再问" + tag, p.Html);
                // Five inserted minus two checked minus one single deletion leaves two: the
                // answered message and the approved one.
                Assert.Equal(2L, site.Scalar("select count(*) from MessageInfo where MessageInfo like @t", ("@t", "%" + tag)));
            }
            finally
            {
                // Replies are removed first, because the subquery finds them through messages that
                // must still exist.
                site.Execute("delete from ReplyInfo where MessageId in (select MessageId from MessageInfo where MessageInfo like @t)", ("@t", "%" + tag));
                site.Execute("delete from MessageInfo where MessageInfo like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task RepliesAreShownEditedAndDeletedWithTheirMessage()
        {
            string tag = Tag();
            try
            {
                // The message and reply are written directly, with the reply's MessageId pointing
                // to the message, so the reply pages have a pair to show.
                site.Execute("insert into MessageInfo (MessageInfo, MessageDate, IsReplay, IsPass) values (@m, '2026-12-24', '1', '1')", ("@m", "价格" + tag));
                long message = (long)site.Scalar("select MessageId from MessageInfo where MessageInfo = @m", ("@m", "价格" + tag));
                site.Execute("insert into ReplyInfo (ReplayInfo, ReplayDate, MessageId) values (@r, '2026-12-25', @id)", ("@r", "一万" + tag), ("@id", message));
                long id = (long)site.Scalar("select ReplyId from ReplyInfo where MessageId = @id", ("@id", message));

                var b = await site.LoginAsync();
                var list = await b.GetAsync("src/ReplyManager.aspx");
                Assert.Contains("价格" + tag, list.Html);
                Assert.Contains("ShowReply.aspx?ReplyId=" + id + "\">一万" + tag + "<", list.Html);
                var shown = await b.GetAsync("src/ShowReply.aspx?ReplyId=" + id);
                Assert.Contains("价格" + tag, shown.Html);
                // The reply page shows the date of its message, which differs from the reply's own
                // date.
                Assert.Contains("2026-12-24", shown.Html);

                var edit = await b.GetAsync("src/UpdateReply.aspx?ReplyId=" + id);
                Assert.Contains(">\r\n一万" + tag + "</textarea>", edit.Html);
                var p = await b.PostAsync(edit, Fields("txtReply", "九千" + tag), "btnSubmit");
                Assert.Contains("回复信息修改成功！", p.Html);
                Assert.Equal("九千" + tag, site.Scalar("select ReplayInfo from ReplyInfo where ReplyId = @id", ("@id", id)));

                list = await b.GetAsync("src/ReplyManager.aspx");
                p = await b.PostAsync(list, target: "GridView1", argument: "Delete$" + RowOf(list, "九千" + tag));
                Assert.Contains("回复信息删除成功！", p.Html);
                // Deleting a reply also removes the message it answers.
                Assert.Equal(0L, site.Scalar("select count(*) from MessageInfo where MessageId = @id", ("@id", message)));
                Assert.Equal(0L, site.Scalar("select count(*) from ReplyInfo where ReplyId = @id", ("@id", id)));
            }
            finally
            {
                // Cleanup covers both tables, in case the test stops before the deletion.
                site.Execute("delete from ReplyInfo where ReplayInfo like @t", ("@t", "%" + tag));
                site.Execute("delete from MessageInfo where MessageInfo like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task OrdersAreSearchedFilteredMarkedShippedShownAndDeleted()
        {
            string tag = Tag();
            try
            {
                // An order refers to a user and a product by id, and the product refers to a
                // product type. All three are created by name so the order inserts can look them
                // up.
                site.Execute("insert into UserInfo (UserName, CompanyName) values (@u, '张氏建材')", ("@u", "张" + tag));
                site.Execute("insert into ProducTypeInfo (ProductType) values (@t)", ("@t", "管" + tag));
                site.Execute("insert into ProductInfo (ProductName, ProductTypeId, IsCommend) select @p, ProductTypeId, '0' from ProducTypeInfo where ProductType = @t", ("@p", "PE" + tag), ("@t", "管" + tag));
                // Each insert selects from UserInfo and ProductInfo filtered to the one tagged
                // user and product, so it adds exactly one order.
                foreach (string linkMan in new[] { "甲" + tag, "乙" + tag })
                    site.Execute("insert into OrderInfo (UserId, ProductId, Num, LinkMan, Phone, Conditions, OrderDate) select UserId, ProductId, '20', @l, '137', '月底前', '2026-12-25' from UserInfo, ProductInfo where UserName = @u and ProductName = @p",
                        ("@l", linkMan), ("@u", "张" + tag), ("@p", "PE" + tag));
                long first = (long)site.Scalar("select OrderId from OrderInfo where LinkMan = @l", ("@l", "甲" + tag));

                var b = await site.LoginAsync();
                var list = await b.GetAsync("src/OrderManager.aspx");
                Assert.Contains("张" + tag, list.Html);
                Assert.Contains("查询的订单编号不能为空！", (await b.PostAsync(list, Fields("txtOrderId", ""), "btnSeach")).Html);
                // The order number field takes the numeric OrderId, and the result must show only
                // that order.
                var found = await b.PostAsync(list, Fields("txtOrderId", first.ToString()), "btnSeach");
                Assert.Contains("甲" + tag, found.Html);
                Assert.DoesNotContain("乙" + tag, found.Html);

                // lbnOK sets IsConsignment to '1' on every ticked order. lbnNo then clears it on
                // the second order, posted from the page lbnOK returned.
                var p = await b.PostAsync(list, Fields(CheckBoxOf(list, "甲" + tag), "on", CheckBoxOf(list, "乙" + tag), "on"), target: "lbnOK");
                Assert.Equal(2L, site.Scalar("select count(*) from OrderInfo where LinkMan like @t and IsConsignment = '1'", ("@t", "%" + tag)));
                p = await b.PostAsync(p, Fields(CheckBoxOf(p, "乙" + tag), "on"), target: "lbnNo");
                Assert.Equal("0", site.Scalar("select IsConsignment from OrderInfo where LinkMan = @l", ("@l", "乙" + tag)));

                // Changing DropDownList1 to "1" posts back through its auto-postback, and the page
                // that comes back has no order number input.
                var byState = await b.PostAsync(p, Fields("DropDownList1", "1"), target: "DropDownList1");
                Assert.Null(byState.Value("txtOrderId"));
                var shipped = await b.PostAsync(byState, Fields("DropDownList2", "0"), target: "DropDownList2");
                Assert.Contains("甲" + tag, shipped.Html);
                Assert.DoesNotContain("乙" + tag, shipped.Html);
                site.Execute("update OrderInfo set IsGoods = '1' where OrderId = @id", ("@id", first));
                // With IsGoods set to '1' directly, option "3" of DropDownList2 no longer lists
                // the first order.
                Assert.DoesNotContain("甲" + tag, (await b.PostAsync(shipped, Fields("DropDownList2", "3"), target: "DropDownList2")).Html);

                // Opening an order sets its IsLook to '1', as the query below checks.
                var shown = await b.GetAsync("src/ShowOrder.aspx?orderId=" + first);
                Assert.Contains("PE" + tag, shown.Html);
                Assert.Contains("已发货", shown.Html);
                Assert.Contains("货已到", shown.Html);
                Assert.Equal("1", site.Scalar("select IsLook from OrderInfo where OrderId = @id", ("@id", first)));

                list = await b.GetAsync("src/OrderManager.aspx");
                // The list is fetched again so RowOf sees rows in their current order.
                p = await b.PostAsync(list, target: "GridView1", argument: "Delete$" + RowOf(list, "乙" + tag));
                Assert.Contains("订单信息删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from OrderInfo where LinkMan = @l", ("@l", "乙" + tag)));

                // Ten a page: page 2 of eleven newest shipped orders holds the eleventh and none of twenty newer unshipped ones.
                for (int i = 0; i < 31; i++)
                    site.Execute("insert into OrderInfo (UserId, ProductId, Num, LinkMan, OrderDate, IsConsignment) select UserId, ProductId, '1', @l, '2099-' || @i, @s from UserInfo, ProductInfo where UserName = @u and ProductName = @p",
                        ("@l", (i < 11 ? "发" : "未") + tag), ("@i", 100 + i), ("@s", i < 11 ? "1" : "0"), ("@u", "张" + tag), ("@p", "PE" + tag));
                // The filter is chosen again from the saved byState page, and Page$2 then asks the
                // grid for its second page. Rows with i 0 to 10 are shipped and rows 11 to 30 are
                // not, and the OrderDate text is built from 100 + i, so later rows sort after
                // earlier ones.
                var page2 = await b.PostAsync(await b.PostAsync(byState, Fields("DropDownList2", "0"), target: "DropDownList2"), target: "GridView1", argument: "Page$2");
                Assert.Contains("发" + tag, page2.Html);
                Assert.DoesNotContain("未" + tag, page2.Html);
            }
            finally
            {
                // Orders go first, then products, then types, then users, so no row is deleted
                // while another still refers to it.
                site.Execute("delete from OrderInfo where LinkMan like @t", ("@t", "%" + tag));
                site.Execute("delete from ProductInfo where ProductName like @t", ("@t", "%" + tag));
                site.Execute("delete from ProducTypeInfo where ProductType like @t", ("@t", "%" + tag));
                site.Execute("delete from UserInfo where UserName like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task FriendLinksAreAddedEditedAndDeleted()
        {
            string tag = Tag();
            try
            {
                var b = await site.LoginAsync();
                var list = await b.GetAsync("src/FriendManager.aspx");
                // The list page also holds the add form, and btnSeach saves the link.
                var p = await b.PostAsync(list, Fields("txtName", "塑料网" + tag, "txtValue", "http://plastic.example/"), "btnSeach");
                Assert.Contains("友情链接添加成功！", p.Html);
                // The second link is posted from the page the first add returned, whose form is
                // empty again.
                p = await b.PostAsync(p, Fields("txtName", "管材网" + tag, "txtValue", "http://pipe.example/"), "btnSeach");
                Assert.Contains("href=\"http://pipe.example/\"", p.Html);

                // Update$n redirects to the list with friendId in the query. The page that comes
                // back has the link's fields filled in.
                var edit = await b.PostAsync(p, target: "GridView1", argument: "Update$" + RowOf(p, "管材网" + tag));
                long id = (long)site.Scalar("select FriendId from FriendInfo where Title = @t", ("@t", "管材网" + tag));
                Assert.EndsWith("FriendManager.aspx?friendId=" + id, edit.Url.PathAndQuery);
                Assert.Equal("http://pipe.example/", edit.Value("txtValue"));
                // Saving an edit answers with a script that sends the browser to the list.
                // PostAsync does not run scripts, so the list is fetched with a GET.
                p = await b.PostAsync(edit, Fields("txtName", "管道网" + tag), "btnSeach");
                Assert.Contains("Alert('友情链接修改成功！',300,180,'提示','location.href=\"FriendManager.aspx\"')", p.Html);
                p = await b.GetAsync("src/FriendManager.aspx");
                Assert.Equal("管道网" + tag, site.Scalar("select Title from FriendInfo where FriendId = @id", ("@id", id)));

                p = await b.PostAsync(p, target: "GridView1", argument: "Delete$" + RowOf(p, "塑料网" + tag));
                Assert.Contains("友情链接删除成功！", p.Html);
                Assert.DoesNotContain("塑料网" + tag, p.Html);
                Assert.Contains("管道网" + tag, p.Html);

                // The edit link of a link that is gone opens the list.
                site.Execute("delete from FriendInfo where FriendId = @id", ("@id", id));
                p = await b.GetAsync("src/FriendManager.aspx?friendId=" + id);
                Assert.Equal(200, p.Status);
                Assert.Equal("", p.Value("txtName"));
            }
            finally
            {
                site.Execute("delete from FriendInfo where Title like @t", ("@t", "%" + tag));
            }
        }

        [Fact]
        public async Task MembersAreSearchedAndDeleted()
        {
            string tag = Tag();
            try
            {
                // Both members share every field but the user name, so only the search by name
                // tells them apart.
                foreach (string name in new[] { "zhang" + tag, "wang" + tag })
                    site.Execute("insert into UserInfo (UserName, UserPwd, Phone, Email, CompanyName) values (@u, 'p', '137', 'z@example.cn', '张氏建材')", ("@u", name));
                var b = await site.LoginAsync();
                var list = await b.GetAsync("src/UserManager.aspx");
                Assert.Contains("wang" + tag, list.Html);
                Assert.Contains("查询的用户名不能为空！", (await b.PostAsync(list, Fields("txtUserName", ""), "btnSeach")).Html);
                var found = await b.PostAsync(list, Fields("txtUserName", "wang" + tag), "btnSeach");
                Assert.DoesNotContain("zhang" + tag, found.Html);
                // The search leaves the one matching member as row 0 of the grid; the page that
                // comes back lists the other again.
                var p = await b.PostAsync(found, target: "GridView1", argument: "Delete$0");
                Assert.Contains("用户信息删除成功！", p.Html);
                Assert.Equal(0L, site.Scalar("select count(*) from UserInfo where UserName = @u", ("@u", "wang" + tag)));
                Assert.Contains("zhang" + tag, p.Html);
            }
            finally
            {
                site.Execute("delete from UserInfo where UserName like @t", ("@t", "%" + tag));
            }
        }
    }
}
