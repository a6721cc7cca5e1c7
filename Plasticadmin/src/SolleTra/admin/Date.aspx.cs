/*
 * Backs up or restores the site database, choosing the method from the DateType app setting.
 * Page_Load shows panel1, a plain file copy, for any setting other than sqlserver; for sqlserver
 * it shows panels 2 and 3, which back up and restore through HandlXML. Each button maps the paths
 * in its own text boxes to server paths. Copy and backup create a missing target folder, while
 * restore refuses a missing folder or file.
 */
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using System.IO;

namespace SolleTra.admin
{
    public partial class Date : System.Web.UI.Page
    {
        HandlXML objHandl = new HandlXML();
        protected void Page_Load(object sender, EventArgs e)
        {
            //注册客户端脚本块（刷新左下角导航样式）
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "5", "<script>CreateInfo(10);</script>");
            // The DateType setting must exist, since ToString on a missing key throws. The
            // comparison ignores case and surrounding spaces, so " SQLServer " counts as
            // sqlserver.
            string dbType = ConfigurationManager.AppSettings["DateType"].ToString().Trim();
            if (dbType.Trim().ToLower() == "sqlserver")
            {
                panel1.Visible = false;
                panel2.Visible = true;
                panel3.Visible = true;
            }
            else
            {
                panel1.Visible = true;
                panel2.Visible = false;
                panel3.Visible = false;
            }
        }

        /// <summary>
        /// 备份access数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // A missing backup folder is created first, so the copy below does not fail for lack
            // of a directory.
            if (!Directory.Exists(Server.MapPath(txtBPath.Text)))//先判断备份目录存在与否，存在就不创建，不存在就创建
            {
                Directory.CreateDirectory(Server.MapPath(txtBPath.Text));
            }
            String filePath = Path.Combine(Server.MapPath(txtBPath.Text), txtName.Text);//获取备份文件的保存路径
            // The third argument, true, overwrites an earlier backup with the same name. Success
            // is announced without any check beyond the copy not throwing.
            System.IO.File.Copy(Server.MapPath(txtPath.Text),filePath ,true);//使用文件复制的方式将数据库复制到相应目录完成备份
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('数据备份成功！',300,180,'提示');</script>");
        }
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
           
            //保存路径不存在，则创建
            if (!Directory.Exists(Server.MapPath(TextBox2.Text)))
            {
                Directory.CreateDirectory(Server.MapPath(TextBox2.Text));
            }
            String filePath = Path.Combine(Server.MapPath(TextBox2.Text), TextBox3.Text);
            // An old file at the target path is deleted before BackUpDataBase runs. The success
            // prompt appears only when that call returns 0.
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            //执行备份方法
            if (objHandl.BackUpDataBase(TextBox1.Text.Trim(), filePath) == 0)
            {
                //提示备份成功
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "beifen", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('数据备份成功！',300,180,'提示');</script>");
            }
        }
        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            //获取文件路径
            if (!Directory.Exists(Server.MapPath(TextBox5.Text)))
            {
                //目录不存在则提醒目录不存在
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "directory", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('文件目录不存在！',300,180,'提示')</script>");
            }
            else
            {
                //如果目录存在
                String filePath = Path.Combine(Server.MapPath(TextBox5.Text), TextBox6.Text);
                // Restore runs only when both the folder and the file exist, and each missing
                // piece gets its own alert. A non-zero result from RestoreDataBase shows no
                // message.
                if (!File.Exists(filePath))
                {
                    //提示不存在该文件
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "file", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('还原文件不存在！',300,180,'提示')</script>");
                }
                else
                {
                    //执行还原方法
                    if (objHandl.RestoreDataBase(TextBox4.Text.Trim(), filePath) == 0)
                    {
                        //提醒还原成功
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "huanyuan", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('数据还原成功！',300,180,'提示')</script>");
                    }
                }
            }
        }
    }
}
