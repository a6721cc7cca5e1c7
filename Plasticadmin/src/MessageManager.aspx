<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.MessageManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>待审核留言</h3>
<p><asp:LinkButton ID="lbnDel" runat="server" Text="删除选中的留言" OnClick="lbnDel_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="MessageId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkEach" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="MessageId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="MessageInfomation" HeaderText="留言内容" DataNavigateUrlFields="MessageId" DataNavigateUrlFormatString="ShowMessage.aspx?MessageId={0}" />
<asp:BoundField DataField="MessageDate" HeaderText="日期" />
<asp:CheckBoxField DataField="IsReplay" HeaderText="已回复" />
<asp:HyperLinkField Text="审核" HeaderText="审核" DataNavigateUrlFields="MessageId" DataNavigateUrlFormatString="ShowMessage.aspx?MessageId={0}" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
