<%@ Page Language="C#" Inherits="NClay.Web.FormContext" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="MVCSample" %>
<html>
<head><title>留言本</title></head>
<body>
<h1>留言本</h1>
<% foreach (LeaveWord item in (IList<LeaveWord>)this["items"]) { %>
<div class="item">
<h3><%= Server.HtmlEncode(item.Title) %></h3>
<p><%= Server.HtmlEncode(item.NickName) %> &lt;<%= Server.HtmlEncode(item.EMail) %>&gt; <%= item.CreateDate %></p>
<p><%= Server.HtmlEncode(item.Content) %></p>
</div>
<% } %>
<form method="post" action="AddLW.aspx">
<p>标题 <input name="leaveword.Title" /></p>
<p>昵称 <input name="leaveword.NickName" /></p>
<p>E-mail <input name="leaveword.EMail" /></p>
<p>内容 <textarea name="leaveword.Content"></textarea></p>
<p><input type="submit" value="留言" /></p>
</form>
</body>
</html>
