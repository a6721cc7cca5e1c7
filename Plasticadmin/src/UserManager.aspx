<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.UserManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>会员管理</h3>
<p>用户名：<asp:TextBox ID="txtUserName" runat="server"></asp:TextBox>
<asp:Button ID="btnSeach" runat="server" Text="查询" OnClick="btnSeach_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="UserId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="UserId" HeaderText="编号" />
<asp:BoundField DataField="UserName" HeaderText="用户名" />
<asp:BoundField DataField="CompanyName" HeaderText="公司名称" />
<asp:BoundField DataField="Phone" HeaderText="电话" />
<asp:BoundField DataField="Email" HeaderText="电子邮件" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
