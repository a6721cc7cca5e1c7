<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.AddDistributor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>添加/修改经销商</h3>
<table>
<tr><td>经销商名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="经销商名称不能为空！" Text="*"></asp:RequiredFieldValidator></td></tr>
<tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server"></asp:TextBox></td></tr>
<tr><td>地区：</td><td><asp:TextBox ID="txtArea" runat="server"></asp:TextBox></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtPhone" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPhone" ErrorMessage="电话不能为空！" Text="*"></asp:RequiredFieldValidator></td></tr>
<tr><td>联系人：</td><td><asp:TextBox ID="txtLinkMan" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtLinkMan" ErrorMessage="联系人不能为空！" Text="*"></asp:RequiredFieldValidator></td></tr>
<tr><td>传真：</td><td><asp:TextBox ID="txtFax" runat="server"></asp:TextBox></td></tr>
<tr><td>授权书图片：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
<tr><td>经销商图片：</td><td><asp:FileUpload ID="FileUpload2" runat="server" />（JPG、PNG、GIF、BMP，不超过300K）</td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" CausesValidation="False" OnClick="btnRest_Click" /></td></tr>
</table>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Content>
