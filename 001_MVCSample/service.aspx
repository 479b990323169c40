<%@ Page Language="C#" Inherits="NClay.Web.Service.ServicePage" %>
