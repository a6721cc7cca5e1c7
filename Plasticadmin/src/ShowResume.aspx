<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowResume" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看简历</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="ResumeId" HeaderText="编号" />
<asp:BoundField DataField="TrueName" HeaderText="姓名" />
<asp:BoundField DataField="Sex" HeaderText="性别" />
<asp:BoundField DataField="Birthdate" HeaderText="出生日期" />
<asp:BoundField DataField="Phone" HeaderText="电话" />
<asp:BoundField DataField="Degree" HeaderText="学历" />
<asp:BoundField DataField="Speciality" HeaderText="专业" />
<asp:BoundField DataField="JobName" HeaderText="应聘职位" />
<asp:BoundField DataField="WorkExperience" HeaderText="工作经历" HtmlEncode="False" />
<asp:BoundField DataField="QQ" HeaderText="QQ" />
<asp:BoundField DataField="Email" HeaderText="电子邮件" />
</Fields>
</asp:DetailsView>
<p><a href="ResumeManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
