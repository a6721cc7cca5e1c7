<%@ Page Language="C#" AutoEventWireup="true" Inherits="Plastic.admin.Top" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>后台管理</title>
</head>
<body>
<form id="form1" runat="server">
<b>网站后台管理系统</b> <a href="CompanyInfo.aspx" target="_top">管理首页</a> | <a href="AdminLogin.aspx" target="_top">重新登录</a>
</form>
</body>
</html>
