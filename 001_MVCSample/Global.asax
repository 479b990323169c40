<%@ Application Inherits="MVCSample.Global" %>
