<%@ Page Language="C#" AutoEventWireup="true" Inherits="SolleTra.admin.Handle" %>
<!DOCTYPE html>
<html>
<head><title>权限修改</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
