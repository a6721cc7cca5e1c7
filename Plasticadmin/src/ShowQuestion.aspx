<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowQuestion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看常见问题</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="QuestionId" HeaderText="编号" />
<asp:BoundField DataField="QuestionName" HeaderText="问题名称" />
<asp:BoundField DataField="QuestionInfomation" HeaderText="问题描述" HtmlEncode="False" />
<asp:BoundField DataField="QuestionDate" HeaderText="日期" />
</Fields>
</asp:DetailsView>
<p><a href="QuestionManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
