<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="SolleTra.admin.Manager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<b>网站信息</b>
<table border="0">
<tr><td>网站标题：</td><td><asp:TextBox ID="txtName" runat="server" Width="300"></asp:TextBox></td></tr>
<tr><td>关键字：</td><td><asp:TextBox ID="txtKeyword" runat="server" Width="300"></asp:TextBox></td></tr>
<tr><td>网站描述：</td><td><asp:TextBox ID="txtDre" runat="server" Width="300" TextMode="MultiLine"></asp:TextBox></td></tr>
<tr><td>客服QQ：</td><td><asp:TextBox ID="txtQQ" runat="server"></asp:TextBox></td></tr>
<tr><td>客服名称：</td><td><asp:TextBox ID="txtQQName" runat="server"></asp:TextBox></td></tr>
<tr><td>备案号：</td><td><asp:TextBox ID="txtbeian" runat="server"></asp:TextBox></td></tr>
<tr><td colspan="2"><asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" /></td></tr>
</table>
</asp:Content>
