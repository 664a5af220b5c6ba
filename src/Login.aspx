<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Login.aspx.cs" Inherits="MIS_Target_Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>登录</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TxtUserName" runat="server" /><br />
密码：<asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
<asp:Label ID="Msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
