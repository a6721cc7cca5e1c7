<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.OrderManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>订单管理</h3>
<p><asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged"><asp:ListItem Value="0">订单编号</asp:ListItem><asp:ListItem Value="1">订单状态</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtOrderId" runat="server"></asp:TextBox>
<asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="True" Visible="False" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="0">已发货</asp:ListItem><asp:ListItem Value="1">未发货</asp:ListItem><asp:ListItem Value="2">货已到</asp:ListItem><asp:ListItem Value="3">货未到</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnSeach" runat="server" Text="查询" OnClick="btnSeach_Click" /></p>
<p>选中的订单：<asp:LinkButton ID="lbnOK" runat="server" Text="标记为已发货" OnClick="lbnOK_Click" />
<asp:LinkButton ID="lbnNo" runat="server" Text="标记为未发货" OnClick="lbnNo_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="OrderId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkEach" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField DataTextField="OrderId" HeaderText="订单编号" DataNavigateUrlFields="OrderId" DataNavigateUrlFormatString="ShowOrder.aspx?orderId={0}" />
<asp:TemplateField HeaderText="会员"><ItemTemplate><%# Eval("UserInfo.UserName") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="产品"><ItemTemplate><%# Eval("ProductInfo.ProductName") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Num" HeaderText="数量" />
<asp:BoundField DataField="LinkMan" HeaderText="联系人" />
<asp:BoundField DataField="OrderDate" HeaderText="日期" />
<asp:BoundField DataField="IsConsignment" HeaderText="发货" />
<asp:BoundField DataField="IsGoods" HeaderText="收货" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
