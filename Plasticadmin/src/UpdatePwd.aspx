<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.UpdatePwd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="panel1" runat="server">
<b>修改密码</b>
<table border="0">
<tr><td>旧密码：</td><td><asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPwd" ErrorMessage="旧密码不能为空！" Display="None"></asp:RequiredFieldValidator></td></tr>
<tr><td>新密码：</td><td><asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNewPwd" ErrorMessage="新密码不能为空！" Display="None"></asp:RequiredFieldValidator></td></tr>
<tr><td>确认密码：</td><td><asp:TextBox ID="txtReplyPwd" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtReplyPwd" ErrorMessage="确认密码不能为空！" Display="None"></asp:RequiredFieldValidator></td></tr>
<tr><td colspan="2">
<asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" CausesValidation="false" OnClick="btnRest_Click" />
</td></tr>
</table>
</asp:Panel>
<asp:Panel ID="panel2" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Panel>
</asp:Content>
