<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowOrder" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看订单</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate>
<table>
<tr><td>订单编号：</td><td><%# Eval("OrderId") %></td></tr>
<tr><td>会员：</td><td><%# Eval("UserInfo.UserName") %>（<%# Eval("UserInfo.CompanyName") %>）</td></tr>
<tr><td>产品：</td><td><%# Eval("ProductInfo.ProductName") %></td></tr>
<tr><td>数量：</td><td><%# Eval("Num") %></td></tr>
<tr><td>联系人：</td><td><%# Eval("LinkMan") %></td></tr>
<tr><td>电话：</td><td><%# Eval("Phone") %></td></tr>
<tr><td>要求：</td><td><%# Eval("Conditions") %></td></tr>
<tr><td>日期：</td><td><%# Eval("OrderDate") %></td></tr>
<tr><td>发货：</td><td><%# Eval("IsConsignment") %></td></tr>
<tr><td>收货：</td><td><%# Eval("IsGoods") %></td></tr>
</table>
</ItemTemplate>
</asp:DataList>
<p><a href="OrderManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
