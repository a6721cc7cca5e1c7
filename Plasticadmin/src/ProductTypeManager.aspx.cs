/*
 * Manages product categories. A paged grid lists them, and a delete removes a category only when
 * no product refers to it. btnSeach_Click adds the category typed into txtValue after rejecting
 * empty input and names that already exist. Two business objects share the same database file: one
 * for categories, and one for products that serves only the reference check. A successful delete
 * or insert is followed by Bind, which reloads the grid and count labels.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class ProductTypeManager : System.Web.UI.Page
    {
        //声明业务逻辑类对象
        ProducTypeInfoBLL objProducType = null;
        /// <summary>
        /// Used only to check whether any product still refers to a category before that category
        /// is deleted.
        /// </summary>
        ProductInfoBLL objProduct = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //注册客户端脚本块（刷新左下角导航样式）
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");
            //初始化业务逻辑类对象
            objProduct = new BLL.ProductInfoBLL(Server.MapPath("../database/#%#.asa"));
            objProducType = new BLL.ProducTypeInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                this.Bind();
            }
        }
        //绑定页面控件方法
        private void Bind()
        {
            GridView1.DataSource = objProducType.QueryInfo("All", null);
            GridView1.DataBind();
            // A second query counts every category, so lbTotl is the total, not the number of rows
            // on the current page.
            lbTotl.Text = objProducType.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        //删除该行事件
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {//从表中获取该行的编号
            // DataKeys gives the id of the clicked row by its index on the current page.
            int productTypeId = System.Convert.ToInt32(this.GridView1.DataKeys[e.RowIndex].Value);
            //如果所要删除的类型已经被产品表中的产品所引用，提示不能删除；否则删除该类型
            if (objProduct.QueryInfo("ProductTypeId", productTypeId + "").Count > 0)
            {
                //在客户端显示删除失败的信息
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "type", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('用产品属于该类别，不能删除！',300,180,'提示');</script>");
            }
            else
            {
                // Reached only when the product query, given the id as a string, finds no product
                // in this category. A category still in use is kept, and the alert above explains
                // why.
                if (objProducType.DeleteByProductTypeId(productTypeId) > 0)
                {
                    //在客户端显示删除成功信息
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品类别删除成功！',300,180,'提示');</script>");
                }
            }
            // The grid is rebound after either outcome, so it shows the current data.
            this.Bind();
        }

        //行数据变化，特效显示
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
            // The label shows a 1-based page number, so index 2 displays 3.
            this.lbCurrent.Text = (e.NewPageIndex + 1) + "";
            this.Bind();
        }
        /// <summary>
        /// Despite its name, this handler adds a category. The trimmed text must be non-empty and
        /// must not match an existing ProductType before the insert runs.
        /// </summary>
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            if (txtValue.Text.Trim() == "")//判断输入的文本框是否为空
            {
                //弹出信息提示框
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
            }
            else
            {
                if (objProducType.QueryInfo("ProductType", txtValue.Text.Trim()).Count > 0)
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "tishi", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('该产品类别已存在，请重新输入！',300,180,'提示');</script>");
                }
                else
                {
                    //声明并实例化产品类型对象
                    ProducTypeInfo productType = new ProducTypeInfo();
                    //获取输入的产品类型值
                    productType.ProductType = txtValue.Text.Trim();
                    //执行添加操作
                    if (objProducType.InsertInfo(productType) > 0)
                    {
                        //获得添加成功的信息提示
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品类别添加成功！',300,180,'提示');</script>");
                        // The grid is rebound only after a successful insert; an empty, duplicate
                        // or failed entry leaves it unchanged.
                        this.Bind();
                    }

                }
            }
        }
    }
}
