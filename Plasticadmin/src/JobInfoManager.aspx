<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.JobInfoManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>招聘信息管理</h3>
<p><a href="AddJobInfo.aspx">添加</a></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="JobId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="JobId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="JobName" HeaderText="职位名称" DataNavigateUrlFields="JobId" DataNavigateUrlFormatString="ShowJobInfo.aspx?JobId={0}" />
<asp:BoundField DataField="JobType" HeaderText="类型" />
<asp:BoundField DataField="JobNum" HeaderText="人数" />
<asp:BoundField DataField="JobAddress" HeaderText="工作地点" />
<asp:BoundField DataField="JobDate" HeaderText="日期" />
<asp:HyperLinkField Text="修改" HeaderText="修改" DataNavigateUrlFields="JobId" DataNavigateUrlFormatString="AddJobInfo.aspx?JobId={0}" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
