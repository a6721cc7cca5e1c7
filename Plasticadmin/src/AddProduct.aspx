<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="Plastic.admin.AddProduct" %>
<%@ Register Assembly="eWebEditorExt" Namespace="eWebEditorExt.UI" TagPrefix="ew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>添加/修改产品</h3>
<table>
<tr><td>产品名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="产品的名称不能为空！" Text="*"></asp:RequiredFieldValidator></td></tr>
<tr><td>产品图片：</td><td><asp:Image ID="img" runat="server" Width="120" /><br />
<asp:FileUpload ID="FileUpload1" runat="server" />（JPG、PNG、GIF、BMP，不超过300K）</td></tr>
<tr><td>产品类别：</td><td><asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList>
<asp:CheckBox ID="CheckBox1" runat="server" Text="推荐产品" /></td></tr>
<tr><td>产品介绍：</td><td><ew:eWebEditorExt ID="txtInfo" runat="server" Width="600" Height="300"></ew:eWebEditorExt></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRest" runat="server" Text="重置" CausesValidation="False" OnClick="btnRest_Click" /></td></tr>
</table>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</asp:Content>
