<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowNew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看新闻</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="NewId" HeaderText="编号" />
<asp:BoundField DataField="NewTitle" HeaderText="新闻标题" />
<asp:TemplateField HeaderText="新闻类别"><ItemTemplate><%# Eval("NewType.NewType") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="NewDate" HeaderText="日期" />
<asp:BoundField DataField="NewContent" HeaderText="新闻内容" HtmlEncode="False" />
</Fields>
</asp:DetailsView>
<p><a href="javascript:back()">返回</a></p>
</asp:Panel>
</asp:Content>
