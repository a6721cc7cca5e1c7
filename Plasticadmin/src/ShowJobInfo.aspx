<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowJobInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看招聘信息</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="JobId" HeaderText="编号" />
<asp:BoundField DataField="JobName" HeaderText="职位名称" />
<asp:BoundField DataField="JobType" HeaderText="类型" />
<asp:BoundField DataField="JobNum" HeaderText="人数" />
<asp:BoundField DataField="JobAddress" HeaderText="工作地点" />
<asp:BoundField DataField="JobInfomation" HeaderText="职位要求" HtmlEncode="False" />
<asp:BoundField DataField="JobDate" HeaderText="日期" />
</Fields>
</asp:DetailsView>
<p><a href="JobInfoManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
