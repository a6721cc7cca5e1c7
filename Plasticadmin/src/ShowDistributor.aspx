<%@ Page Language="C#" MasterPageFile="Site1.Master" AutoEventWireup="true" Inherits="Plastic.admin.ShowDistributor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>查看经销商</h3>
<asp:Panel ID="Panel1" runat="server">
<asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" EmptyDataText="该信息不存在！">
<Fields>
<asp:BoundField DataField="DistributorId" HeaderText="编号" />
<asp:BoundField DataField="DistributorName" HeaderText="经销商名称" />
<asp:BoundField DataField="DistributorAddress" HeaderText="地址" />
<asp:BoundField DataField="Area" HeaderText="地区" />
<asp:BoundField DataField="DistributorPhone" HeaderText="电话" />
<asp:BoundField DataField="LinkMan" HeaderText="联系人" />
<asp:BoundField DataField="Fax" HeaderText="传真" />
<asp:ImageField DataImageUrlField="DelegationImage" DataImageUrlFormatString="../distributorImage/{0}" HeaderText="授权书" NullDisplayText="无图片" />
<asp:ImageField DataImageUrlField="DistributorImage" DataImageUrlFormatString="../distributorImage/{0}" HeaderText="经销商图片" NullDisplayText="无图片" />
</Fields>
</asp:DetailsView>
<p><a href="DistributorManager.aspx">返回列表</a></p>
</asp:Panel>
</asp:Content>
