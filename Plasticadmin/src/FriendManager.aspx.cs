/*
 * Admin page that lists friend links in a paged GridView and uses a single form to add or edit a
 * link. Clicking a row's update command redirects with friendId. Bind then loads that link into
 * the text boxes and reveals the form with a startup script. btnSeach_Click updates the link when
 * friendId is in the query and inserts one otherwise, then rebinds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Models;
namespace Plastic.admin
{
    public partial class FriendManager : System.Web.UI.Page
    {
        FriendInfoBLL objFriend = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(7);</script>");
            objFriend = new FriendInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                Bind();
            }

        }
        /// <summary>
        /// 绑定友情链接信息
        /// </summary>
        private void Bind()
        {
            GridView1.DataSource = objFriend.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objFriend.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
            // Bind also runs after delete, paging and save. In edit mode each of those runs
            // refills the text boxes from the stored record.
            if (Request.QueryString["friendId"] != null && objFriend.QueryInfo("FriendId", Request.QueryString["friendId"].ToString().Trim()).Count > 0)
            {
                FriendInfo friend = objFriend.QueryInfo("FriendId", Request.QueryString["friendId"].ToString().Trim())[0];
                // Clears the inline display style of the client element with id 'search', so the
                // edit form shows when a link is loaded.
                Page.ClientScript.RegisterStartupScript(GetType(), "check", "<script type='text/javascript'>document.getElementById('search').style.display='';</script>");
                txtName.Text = friend.Title.ToString();
                txtValue.Text = friend.Url.ToString();
            }
        }
        /// <summary>
        /// Deletes by the clicked row's key from DataKeys and then rebinds whatever the result.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            int FriendId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objFriend.DeleteById(FriendId) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('友情链接删除成功！',300,180,'提示');</script>");
            }
            Bind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // PageIndex is zero-based and the label is one-based, so index 0 shows 1.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }
        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // The grid's update command is used only to navigate. Editing happens in the form, not
            // inline in the grid.
            int FriendId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            // Response.Redirect ends the request here, so no rebind is needed.
            Response.Redirect("FriendManager.aspx?friendId=" + FriendId);
        }
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            FriendInfo friend = new FriendInfo();
            friend.Url = txtValue.Text.Trim();
            friend.Title = txtName.Text.Trim();
            // A friendId in the query string means edit mode. The id is parsed directly from it.
            if (Request.QueryString["friendId"] != null)
            {
                friend.FriendId = Convert.ToInt32(Request.QueryString["friendId"]);
                if (objFriend.UpdateById(friend) > 0)
                {
                    // After a successful update, the alert's callback goes back to
                    // FriendManager.aspx with no query, which leaves edit mode.
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "123", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('友情链接修改成功！',300,180,'提示','location.href=\"FriendManager.aspx\"');</script>");
                }
            }
            else
            {
                // Without friendId, the same form inserts a new link from the two trimmed text
                // boxes.
                if (objFriend.InsertInfo(friend) > 0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "1234", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('友情链接添加成功！',300,180,'提示');</script>");
                }
            }
            // Rebinds after either path so the new or changed link shows in the grid.
            Bind();
        }
    }
}
