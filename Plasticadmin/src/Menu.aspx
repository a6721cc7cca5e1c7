<%@ Page Language="C#" AutoEventWireup="true" Inherits="Plastic.admin.Menu" %>
<form id="form1" runat="server"></form>
