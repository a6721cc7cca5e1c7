<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowMessage" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看留言</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="MessageId" HeaderText="编号" />
<asp:BoundField DataField="MessageInfomation" HeaderText="留言内容" />
<asp:BoundField DataField="MessageDate" HeaderText="日期" />
<asp:CheckBoxField DataField="IsReplay" HeaderText="已回复" />
<asp:CheckBoxField DataField="IsPass" HeaderText="已审核" />
</Fields>
</asp:DetailsView>
<p><asp:Button ID="btnOK" runat="server" Text="通过审核" OnClick="btnOK_Click" /> <a href="MessageManager.aspx">返回列表</a></p>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
<p>该留言已通过审核。回复：</p>
<p><asp:TextBox ID="txtReply" runat="server" TextMode="MultiLine" Rows="6" Columns="60"></asp:TextBox></p>
<p><asp:Button ID="btnReply" runat="server" Text="回复" OnClick="btnReply_Click" />
<asp:Button ID="btnExit" runat="server" Text="不回复" OnClick="btnExit_Click" /></p>
</asp:Panel>
</asp:Content>
