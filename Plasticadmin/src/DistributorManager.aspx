<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.DistributorManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>经销商管理</h3>
<p><asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0">经销商名称</asp:ListItem><asp:ListItem Value="1">地区</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtValue" runat="server"></asp:TextBox>
<asp:Button ID="btnSeach" runat="server" Text="查询" OnClick="btnSeach_Click" />
<a href="AddDistributor.aspx">添加</a></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="DistributorId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="DistributorId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="DistributorName" HeaderText="经销商名称" DataNavigateUrlFields="DistributorId" DataNavigateUrlFormatString="ShowDistributor.aspx?DistributorId={0}" />
<asp:BoundField DataField="Area" HeaderText="地区" />
<asp:BoundField DataField="LinkMan" HeaderText="联系人" />
<asp:BoundField DataField="DistributorPhone" HeaderText="电话" />
<asp:HyperLinkField Text="修改" HeaderText="修改" DataNavigateUrlFields="DistributorId" DataNavigateUrlFormatString="AddDistributor.aspx?DistributorId={0}" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
