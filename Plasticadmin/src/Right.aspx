<%@ Page Language="C#" AutoEventWireup="true" Inherits="Plastic.admin.Right" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>后台管理</title>
</head>
<body>
<form id="form1" runat="server">
欢迎使用网站后台管理系统，请从左侧菜单选择要管理的内容。
</form>
</body>
</html>
