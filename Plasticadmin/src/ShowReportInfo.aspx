<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowReportInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看质检报告</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="ReportId" HeaderText="编号" />
<asp:BoundField DataField="ReportName" HeaderText="质检报告名称" />
<asp:ImageField DataImageUrlField="ReportImage" DataImageUrlFormatString="../ReporImage/{0}" HeaderText="图片" NullDisplayText="无图片" />
</Fields>
</asp:DetailsView>
<p><a href="ReportInfoManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
