<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ApplicationManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>经销商申请管理</h3>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="ApplicationId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="ApplicationId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="CompanyName" HeaderText="企业名称" DataNavigateUrlFields="ApplicationId" DataNavigateUrlFormatString="ShowApplication.aspx?ApplicationId={0}" />
<asp:BoundField DataField="LinkMan" HeaderText="联系人" />
<asp:BoundField DataField="Phone" HeaderText="电话" />
<asp:CheckBoxField DataField="IsPass" HeaderText="已审核" />
<asp:HyperLinkField Text="审核" HeaderText="审核" DataNavigateUrlFields="ApplicationId" DataNavigateUrlFormatString="ShowApplication.aspx?ApplicationId={0}" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
