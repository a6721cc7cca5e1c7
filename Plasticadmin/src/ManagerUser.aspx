<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="SolleTra.admin.ManagerUser" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<b>添加管理员</b>
<table border="0">
<tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td></tr>
<tr><td>密码：</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>权限：</td><td><asp:DropDownList ID="DropDownList1" runat="server">
<asp:ListItem>普通管理员</asp:ListItem>
<asp:ListItem>VIP管理员</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><td colspan="2">
<asp:LinkButton ID="lbnOk" runat="server" OnClick="lbnOk_Click">添加</asp:LinkButton>
<asp:LinkButton ID="lbnExit" runat="server">取消</asp:LinkButton>
</td></tr>
</table>
<b>管理员列表</b>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="AdminId" AllowPaging="True" PageSize="10"
    OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="AdminId" HeaderText="编号" />
<asp:BoundField DataField="AdminName" HeaderText="用户名" />
<asp:BoundField DataField="Purview" HeaderText="权限" />
<asp:TemplateField HeaderText="修改权限">
<ItemTemplate>
<asp:HyperLink ID="hlVip" runat="server" NavigateUrl='<%# "Handle.aspx?type=1&userName=" + Server.UrlEncode((string)Eval("AdminName")) %>'>设为VIP管理员</asp:HyperLink>
<asp:HyperLink ID="hlCommon" runat="server" NavigateUrl='<%# "Handle.aspx?type=2&userName=" + Server.UrlEncode((string)Eval("AdminName")) %>'>设为普通管理员</asp:HyperLink>
</ItemTemplate>
</asp:TemplateField>
<asp:CommandField HeaderText="删除" ShowDeleteButton="True" DeleteText="删除" />
</Columns>
</asp:GridView>
共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页
</asp:Content>
