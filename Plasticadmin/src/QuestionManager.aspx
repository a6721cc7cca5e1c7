<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.QuestionManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>常见问题管理</h3>
<p>问题名称：<asp:TextBox ID="txtValue" runat="server"></asp:TextBox>
<asp:Button ID="btnSeach" runat="server" Text="查询" OnClick="btnSeach_Click" />
<a href="AddQuestion.aspx">添加</a></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="QuestionId" AllowPaging="True" PageSize="10"
 EmptyDataText="暂无信息" OnRowDeleting="GridView1_RowDeleting" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="QuestionId" HeaderText="编号" />
<asp:HyperLinkField DataTextField="QuestionName" HeaderText="问题名称" DataNavigateUrlFields="QuestionId" DataNavigateUrlFormatString="ShowQuestion.aspx?QuestionId={0}" />
<asp:BoundField DataField="QuestionDate" HeaderText="日期" />
<asp:HyperLinkField Text="修改" HeaderText="修改" DataNavigateUrlFields="QuestionId" DataNavigateUrlFormatString="AddQuestion.aspx?QuestionId={0}" />
<asp:CommandField ShowDeleteButton="True" DeleteText="删除" HeaderText="删除" />
</Columns>
</asp:GridView>
<p>共 <asp:Label ID="lbTotl" runat="server"></asp:Label> 条，第 <asp:Label ID="lbCurrent" runat="server" Text="1"></asp:Label> 页，共 <asp:Label ID="lbPage" runat="server"></asp:Label> 页</p>
</asp:Content>
