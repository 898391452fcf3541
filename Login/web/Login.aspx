<%@ Page Language="C#" AutoEventWireup="false" Inherits="Obmenia.Login.Login" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<html>
<head><title>Gestión de Sueldos</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>Gestión de Sueldos</h3>
<table>
  <tr>
    <td>RUT Empresa</td>
    <td><asp:TextBox id="txtRutEmpresa" runat="server" MaxLength="9" Columns="10" /> - <asp:TextBox id="txtDVEmpresa" runat="server" MaxLength="1" Columns="1" /></td>
  </tr>
  <tr>
    <td>RUT Usuario</td>
    <td><asp:TextBox id="txtRutTrabajador" runat="server" MaxLength="9" Columns="10" /> - <asp:TextBox id="txtDVTrabajador" runat="server" MaxLength="1" Columns="1" /></td>
  </tr>
  <tr>
    <td>Contraseña</td>
    <td><asp:TextBox id="txtPassword" runat="server" TextMode="Password" /></td>
  </tr>
  <tr>
    <td><asp:LinkButton id="btnEntrar" runat="server">Entrar</asp:LinkButton></td>
    <td><asp:LinkButton id="btnCambiarPassword" runat="server">Cambiar contraseña</asp:LinkButton></td>
  </tr>
</table>
<cc1:MsgBox id="MsgBoxLogin" runat="server" />
</form>
</body>
</html>
