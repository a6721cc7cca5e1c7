<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowProduct" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看产品</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="ProductId" HeaderText="编号" />
<asp:BoundField DataField="ProductName" HeaderText="产品名称" />
<asp:TemplateField HeaderText="产品类别"><ItemTemplate><%# Eval("ProductType.ProductType") %></ItemTemplate></asp:TemplateField>
<asp:CheckBoxField DataField="IsCommend" HeaderText="推荐" />
<asp:BoundField DataField="UploadDate" HeaderText="日期" />
<asp:ImageField DataImageUrlField="ProductImage" DataImageUrlFormatString="../ProductImage/{0}" HeaderText="产品图片" NullDisplayText="无图片" />
<asp:BoundField DataField="ProductInfomation" HeaderText="产品介绍" HtmlEncode="False" />
</Fields>
</asp:DetailsView>
<p><a href="ProductManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
