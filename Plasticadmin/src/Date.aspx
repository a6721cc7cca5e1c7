<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="SolleTra.admin.Date" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="panel1" runat="server">
<b>数据库备份</b>
<table border="0">
<tr><td>数据库路径：</td><td><asp:TextBox ID="txtPath" runat="server"></asp:TextBox></td></tr>
<tr><td>备份目录：</td><td><asp:TextBox ID="txtBPath" runat="server"></asp:TextBox></td></tr>
<tr><td>备份文件名：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox></td></tr>
<tr><td colspan="2"><asp:Button ID="btnSubmit" runat="server" Text="备份" OnClick="btnSubmit_Click" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="panel2" runat="server">
<b>数据库备份</b>
<table border="0">
<tr><td>数据库名：</td><td><asp:TextBox ID="TextBox1" runat="server" Text="Plastic"></asp:TextBox></td></tr>
<tr><td>备份目录：</td><td><asp:TextBox ID="TextBox2" runat="server"></asp:TextBox></td></tr>
<tr><td>备份文件名：</td><td><asp:TextBox ID="TextBox3" runat="server"></asp:TextBox></td></tr>
<tr><td colspan="2"><asp:Button ID="Button1" runat="server" Text="备份" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="panel3" runat="server">
<b>数据库还原</b>
<table border="0">
<tr><td>数据库名：</td><td><asp:TextBox ID="TextBox4" runat="server" Text="Plastic"></asp:TextBox></td></tr>
<tr><td>备份目录：</td><td><asp:TextBox ID="TextBox5" runat="server"></asp:TextBox></td></tr>
<tr><td>备份文件名：</td><td><asp:TextBox ID="TextBox6" runat="server"></asp:TextBox></td></tr>
<tr><td colspan="2"><asp:Button ID="Button2" runat="server" Text="还原" OnClick="Button2_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Content>
