<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="Plastic.admin.AddNew" %>
<%@ Register Assembly="eWebEditorExt" Namespace="eWebEditorExt.UI" TagPrefix="ew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>添加/修改新闻</h3>
<table>
<tr><td>新闻标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Width="400"></asp:TextBox></td></tr>
<tr><td>新闻内容：</td><td><ew:eWebEditorExt ID="txtContent" runat="server" Width="600" Height="300"></ew:eWebEditorExt></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" OnClick="btnRest_Click" /></td></tr>
</table>
</asp:Content>
