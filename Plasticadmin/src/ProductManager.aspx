<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ProductManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>产品管理</h3>
<p><asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0">产品名称</asp:ListItem><asp:ListItem Value="1">产品类别</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtValue" runat="server"></asp:TextBox>
<asp:Button ID="btnSeach" runat="server" Text="查询" OnClick="btnSeach_Click" />
<a href="AddProduct.aspx">添加</a></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="ProductId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="ProductId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="ProductName" HeaderText="产品名称" DataNavigateUrlFields="ProductId" DataNavigateUrlFormatString="ShowProduct.aspx?ProductId={0}" />
<asp:TemplateField HeaderText="产品类别"><ItemTemplate><%# Eval("ProductType.ProductType") %></ItemTemplate></asp:TemplateField>
<asp:CheckBoxField DataField="IsCommend" HeaderText="推荐" />
<asp:BoundField DataField="UploadDate" HeaderText="日期" />
<asp:HyperLinkField Text="修改" HeaderText="修改" DataNavigateUrlFields="ProductId" DataNavigateUrlFormatString="AddProduct.aspx?ProductId={0}" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
