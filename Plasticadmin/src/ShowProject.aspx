<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowProject" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看成功案例</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="ProjectId" HeaderText="编号" />
<asp:BoundField DataField="ProjectName" HeaderText="工程名称" />
<asp:BoundField DataField="UploadDate" HeaderText="日期" />
<asp:ImageField DataImageUrlField="ProjectInfomation" DataImageUrlFormatString="../ProjectImage/{0}" HeaderText="图片" NullDisplayText="无图片" />
</Fields>
</asp:DetailsView>
<p><a href="ProjectManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
