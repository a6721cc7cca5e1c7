<%@ Page Language="C#" AutoEventWireup="true" Inherits="All.admin.AdminLogin" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= title %> 后台登录</title>
<%= keyword %>
<%= description %>
<script type="text/javascript" src="ymPrompt/ymPrompt.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table border="0" align="center">
<tr><td colspan="2"><b>后台管理登录</b></td></tr>
<tr>
<td>用户名：</td>
<td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入用户名！" Display="None"></asp:RequiredFieldValidator></td>
</tr>
<tr>
<td>密　码：</td>
<td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" MaxLength="50"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPwd" ErrorMessage="请输入密码！" Display="None"></asp:RequiredFieldValidator></td>
</tr>
<tr>
<td colspan="2">
<asp:ImageButton ID="imgLogin" runat="server" ImageUrl="images/blank.gif" AlternateText="登录" OnClick="imgLogin_Click" />
<asp:ImageButton ID="imgClear" runat="server" ImageUrl="images/blank.gif" AlternateText="清空" CausesValidation="false" OnClick="imgClear_Click" />
</td>
</tr>
<tr><td colspan="2"><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
