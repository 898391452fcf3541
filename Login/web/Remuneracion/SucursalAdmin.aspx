<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.SucursalAdmin" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<html>
<head><title>Gestión de Sueldos - Sucursal</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p align="right">
  <asp:LinkButton id="ibtnCambiarContrasena" runat="server">Cambiar contraseña</asp:LinkButton> |
  <asp:LinkButton id="LinkButton1" runat="server">Salir</asp:LinkButton>
</p>
<h3>Seleccione la sucursal</h3>
<asp:ListBox id="lstSucursal" runat="server" Rows="8" Width="300" />
<sol:ButtonSolveza id="btnEntrar" runat="server" Text="Entrar" Width="80" />
</form>
</body>
</html>
