<%@ Application Inherits="Login.Global" %>
