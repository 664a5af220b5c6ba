<%@ Page Language="C#" AutoEventWireup="true" CodeFile="planQuote.aspx.cs" Inherits="MIS_Target_planQuote" %>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server">
<h3>引用<asp:Label ID="QTitle" runat="server" /></h3>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><div><input type="radio" name="item" onclick="document.getElementById('ProID').value='<%# Eval("ID") %>'" /> <%# Eval("ID") %> <%# Eval("Title") %></div></ItemTemplate>
</asp:Repeater>
共<asp:Label ID="Allnum" runat="server" />条 <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页 每页<asp:Label ID="pagess" runat="server" />条
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:HiddenField ID="ProID" runat="server" />
<asp:Button ID="Button1" runat="server" Text="引用" OnClick="Button1_Click" />
</form>
</body>
</html>
