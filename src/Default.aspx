<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="MIS_Target_Default" %>
<!DOCTYPE html>
<html>
<head><title>目标 <%=id %></title></head>
<body>
<h3>项目 <a href="ProQuote.aspx?types=7&id=<%=id %>">引用</a></h3>
<iframe src="ProList.aspx?types=7&id=<%=id %>"></iframe>
<h3>审批 <a href="ApprovalQuote.aspx?types=9&ID=<%=id %>&ParentID=<%=id %>">引用</a></h3>
<iframe src="ApprovalList.aspx?id=<%=id %>"></iframe>
<h3>邮件 <a href="mailQuote.aspx?types=8&id=<%=id %>" target="quote">引用</a></h3>
<iframe src="mailList.aspx?id=<%=id %>"></iframe>
<h3>备忘 <a href="memoQuote.aspx?types=4&ID=<%=id %>">引用</a></h3>
<iframe src="memoList.aspx?types=4&id=<%=id %>"></iframe>
<h3>计划 <a href="planQuote.aspx?types=5&ID=<%=id %>" onclick="window.open(this.href); return false;">引用</a></h3>
<iframe src="planList.aspx?id=<%=id %>"></iframe>
<iframe name="quote" width="100%" height="400"></iframe>
</body>
</html>
