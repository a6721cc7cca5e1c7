<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.LinkInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<b>联系方式</b>
<table border="0">
<tr><td>公司地址：</td><td><asp:TextBox ID="txtAddress" runat="server" Width="300"></asp:TextBox></td></tr>
<tr><td>联系电话：</td><td><asp:TextBox ID="txtPhone" runat="server"></asp:TextBox></td></tr>
<tr><td>传真：</td><td><asp:TextBox ID="txtFax" runat="server"></asp:TextBox></td></tr>
<tr><td>网址：</td><td><asp:TextBox ID="txtWebsite" runat="server" Width="300"></asp:TextBox></td></tr>
<tr><td>电子邮箱：</td><td><asp:TextBox ID="txtEmail" runat="server" Width="300"></asp:TextBox></td></tr>
<tr><td>邮编：</td><td><asp:TextBox ID="txtZipCode" runat="server"></asp:TextBox></td></tr>
<tr><td colspan="2">
<asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" OnClick="btnRest_Click" />
</td></tr>
</table>
</asp:Content>
