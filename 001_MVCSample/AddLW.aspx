<%@ Page Language="C#" Inherits="NClay.Web.FormContext" %>
<html>
<head><title>留言本</title></head>
<body>
<p>留言已添加。</p>
<p><a href="leaveword.aspx">返回留言本</a></p>
</body>
</html>
