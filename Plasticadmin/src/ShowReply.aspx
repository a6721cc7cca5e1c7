<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowReply" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看回复</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="ReplyId" HeaderText="编号" />
<asp:TemplateField HeaderText="留言内容"><ItemTemplate><%# Eval("MessageInfo.MessageInfomation") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="留言日期"><ItemTemplate><%# Eval("MessageInfo.MessageDate") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ReplayInfo" HeaderText="回复内容" />
<asp:BoundField DataField="ReplayDate" HeaderText="回复日期" />
</Fields>
</asp:DetailsView>
<p><a href="ReplyManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
