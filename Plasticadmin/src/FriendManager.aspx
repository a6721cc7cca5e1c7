<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.FriendManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>友情链接管理</h3>
<p><a href="#" onclick="document.getElementById('search').style.display='';return false;">添加</a></p>
<div id="search" style="display:none">
<p>网站名称：<asp:TextBox ID="txtName" runat="server"></asp:TextBox>
网址：<asp:TextBox ID="txtValue" runat="server"></asp:TextBox>
<asp:Button ID="btnSeach" runat="server" Text="提交" OnClick="btnSeach_Click" /></p>
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="FriendId" OnRowUpdating="GridView1_RowUpdating" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="FriendId" HeaderText="编号" />
<asp:BoundField DataField="Title" HeaderText="网站名称" />
<asp:HyperLinkField DataTextField="Url" HeaderText="网址" DataNavigateUrlFields="Url" Target="_blank" />
<asp:ButtonField CommandName="Update" Text="修改" HeaderText="修改" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
