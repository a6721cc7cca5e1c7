<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" ValidateRequest="false" Inherits="Plastic.admin.PersonTactics" %>
<%@ Register Assembly="eWebEditorExt" Namespace="eWebEditorExt.UI" TagPrefix="ew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<b>人才策略</b><br />
<ew:eWebEditorExt ID="txtContent" runat="server" Width="600" Height="300"></ew:eWebEditorExt><br />
<asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" />
</asp:Content>
