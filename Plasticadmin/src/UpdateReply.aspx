<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.UpdateReply" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>修改回复</h3>
<table>
<tr><td>回复内容：</td><td><asp:TextBox ID="txtReply" runat="server" TextMode="MultiLine" Rows="6" Columns="60"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" OnClick="btnRest_Click" /></td></tr>
</table>
<p><a href="ReplyManager.aspx">返回列表</a></p>
</asp:Content>
