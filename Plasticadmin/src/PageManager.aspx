<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.PageManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="Panel1" runat="server">
<b>页面标示图</b>
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4" OnUpdateCommand="DataList1_UpdateCommand">
<ItemTemplate>
<img src='<%# "/PageImage/" + Eval("ImageName") %>' alt='<%# Eval("ImageName") %>' width="120" /><br />
<%# Eval("ImageName") %>
<asp:LinkButton ID="lbnUpdate" runat="server" CommandName="Update" CommandArgument='<%# Eval("Id") %>'>更换</asp:LinkButton>
</ItemTemplate>
</asp:DataList>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
图片：<asp:FileUpload ID="FileUpload1" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="上传" OnClick="btnUpload_Click" />
<asp:Button ID="btnExit" runat="server" Text="取消" OnClick="btnExit_Click" />
</asp:Panel>
<asp:Panel ID="Panel3" runat="server">
<b>首页展示图</b>
<asp:DataList ID="DataList2" runat="server" RepeatColumns="4" OnUpdateCommand="DataList2_UpdateCommand">
<ItemTemplate>
<img src='<%# "/PageImage/" + Eval("ImageName") %>' alt='<%# Eval("Title") %>' width="120" /><br />
<%# Eval("Title") %> (<%# Eval("ImageName") %>)
<asp:LinkButton ID="lbnUpdate" runat="server" CommandName="Update" CommandArgument='<%# Eval("Id") %>'>更换</asp:LinkButton>
</ItemTemplate>
</asp:DataList>
</asp:Panel>
<asp:Panel ID="Panel4" runat="server">
图片名称：<asp:TextBox ID="txtName" runat="server"></asp:TextBox>
图片：<asp:FileUpload ID="FileUpload2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
<asp:Button ID="btnExit1" runat="server" Text="取消" OnClick="btnExit1_Click" />
</asp:Panel>
</asp:Content>
