<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ProList.aspx.cs" Inherits="MIS_Target_ProList" %>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Repeater3" runat="server">
<ItemTemplate><div><%# Eval("ID") %> <%# Eval("Title") %></div></ItemTemplate>
</asp:Repeater>
</form>
</body>
</html>
