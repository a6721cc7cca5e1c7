<%@ Page Language="C#" AutoEventWireup="true" Inherits="SolleTra._Default" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= title %></title>
<%= keyword %>
<%= description %>
</head>
<body>
<form id="form1" runat="server">
<h1><%= title %></h1>
<a href="src/AdminLogin.aspx">后台管理</a>
</form>
</body>
</html>
