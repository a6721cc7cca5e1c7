<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.UpdateProductType" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>修改产品类别</h3>
<p>类别名称：<asp:TextBox ID="txtValue" runat="server"></asp:TextBox>
<asp:Button ID="btnAdd" runat="server" Text="修改" OnClick="btnSeach_Click" />
<a href="ProductTypeManager.aspx">返回</a></p>
</asp:Content>
