<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ReplyManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>回复管理</h3>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="ReplyId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="ReplyId" HeaderText="编号" />
<asp:TemplateField HeaderText="留言内容"><ItemTemplate><%# Eval("MessageInfo.MessageInfomation") %></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField DataTextField="ReplayInfo" HeaderText="回复内容" DataNavigateUrlFields="ReplyId" DataNavigateUrlFormatString="ShowReply.aspx?ReplyId={0}" />
<asp:BoundField DataField="ReplayDate" HeaderText="日期" />
<asp:HyperLinkField Text="修改" HeaderText="修改" DataNavigateUrlFields="ReplyId" DataNavigateUrlFormatString="UpdateReply.aspx?ReplyId={0}" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
