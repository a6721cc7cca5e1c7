<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.AddJobInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>添加/修改招聘信息</h3>
<table>
<tr><td>职位名称：</td><td><asp:TextBox ID="txtJobName" runat="server"></asp:TextBox></td></tr>
<tr><td>类型：</td><td><asp:DropDownList ID="drpJobType" runat="server"><asp:ListItem>全  职</asp:ListItem><asp:ListItem>兼  职</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>人数：</td><td><asp:TextBox ID="txtNum" runat="server"></asp:TextBox></td></tr>
<tr><td>工作地点：</td><td><asp:TextBox ID="txtAddress" runat="server"></asp:TextBox></td></tr>
<tr><td>职位要求：</td><td><asp:TextBox ID="txtJobInfo" runat="server" TextMode="MultiLine" Rows="8" Columns="60"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" OnClick="btnRest_Click" /></td></tr>
</table>
</asp:Content>
