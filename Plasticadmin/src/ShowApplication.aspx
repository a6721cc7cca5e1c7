<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowApplication" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看经销商申请</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate>
<table>
<tr><td>企业名称：</td><td><%# Eval("CompanyName") %></td></tr>
<tr><td>联系人：</td><td><%# Eval("LinkMan") %></td></tr>
<tr><td>电话：</td><td><%# Eval("Phone") %></td></tr>
<tr><td>地址：</td><td><%# Eval("Address") %></td></tr>
<tr><td>传真：</td><td><%# Eval("FAX") %></td></tr>
<tr><td>意见：</td><td><%# Eval("Suggest") %></td></tr>
</table>
</ItemTemplate>
</asp:DataList>
<p><asp:Button ID="btnOK" runat="server" Text="通过审核" OnClick="btnOK_Click" /> <a href="ApplicationManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
