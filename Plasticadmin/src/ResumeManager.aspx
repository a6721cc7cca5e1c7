<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ResumeManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>简历管理</h3>
<p>应聘者姓名：<asp:TextBox ID="txtNewTitle" runat="server"></asp:TextBox>
<asp:Button ID="btnSeach" runat="server" Text="查询" OnClick="btnSeach_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="ResumeId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="ResumeId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="TrueName" HeaderText="姓名" DataNavigateUrlFields="ResumeId" DataNavigateUrlFormatString="ShowResume.aspx?ResumeId={0}" />
<asp:BoundField DataField="Sex" HeaderText="性别" />
<asp:BoundField DataField="JobName" HeaderText="应聘职位" />
<asp:BoundField DataField="Degree" HeaderText="学历" />
<asp:BoundField DataField="Phone" HeaderText="电话" />
<asp:CheckBoxField DataField="IsLook" HeaderText="已查看" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
