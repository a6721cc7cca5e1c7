<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.AddHonor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>添加/修改荣誉</h3>
<table>
<tr><td>荣誉名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox></td></tr>
<tr><td>图片：</td><td><asp:FileUpload ID="FileUpload1" runat="server" />（JPG、PNG、GIF、BMP，不超过300K）</td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" OnClick="btnRest_Click" /></td></tr>
</table>
</asp:Content>
