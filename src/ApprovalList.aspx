<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ApprovalList.aspx.cs" Inherits="MIS_Target_ApprovalList" %>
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
