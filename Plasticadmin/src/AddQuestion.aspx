<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="Plastic.admin.AddQuestion" %>
<%@ Register Assembly="eWebEditorExt" Namespace="eWebEditorExt.UI" TagPrefix="ew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>添加/修改常见问题</h3>
<table>
<tr><td>问题名称：</td><td><asp:TextBox ID="txtName" runat="server" Width="400"></asp:TextBox></td></tr>
<tr><td>问题描述：</td><td><ew:eWebEditorExt ID="txtQuestionInfo" runat="server" Width="600" Height="300"></ew:eWebEditorExt></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" OnClick="btnRest_Click" /></td></tr>
</table>
</asp:Content>
