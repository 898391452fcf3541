<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Seguridad.CambiarContrasenaUsuario" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<html>
<head><title>Cambiar contraseña</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>Cambiar contraseña</h3>
<table>
  <tr>
    <td>Usuario (RUT)</td>
    <td><asp:TextBox id="txtUsuario" runat="server" />
      <asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="txtUsuario" ErrorMessage="Ingrese el usuario">*</asp:RequiredFieldValidator></td>
  </tr>
  <tr>
    <td>Contraseña actual</td>
    <td><asp:TextBox id="txtAntigua" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="txtAntigua" ErrorMessage="Ingrese la contraseña actual">*</asp:RequiredFieldValidator></td>
  </tr>
  <tr>
    <td>Contraseña nueva</td>
    <td><asp:TextBox id="txtContrasenaNueva" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator id="valContrasena" runat="server" ControlToValidate="txtContrasenaNueva" ErrorMessage="Ingrese la contraseña nueva">*</asp:RequiredFieldValidator></td>
  </tr>
  <tr>
    <td>Confirmar</td>
    <td><asp:TextBox id="txtConfirmar" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator id="reqConfirmar" runat="server" ControlToValidate="txtConfirmar" ErrorMessage="Confirme la contraseña nueva">*</asp:RequiredFieldValidator>
      <asp:CompareValidator id="valConfirmar" runat="server" ControlToValidate="txtConfirmar" ControlToCompare="txtContrasenaNueva" ErrorMessage="La confirmación no coincide con la contraseña nueva">*</asp:CompareValidator></td>
  </tr>
</table>
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
<asp:ImageButton id="ibnGuardar" runat="server" AlternateText="Guardar" />
<asp:ImageButton id="ibnSalir" runat="server" AlternateText="Salir" CausesValidation="false" />
<cc1:MsgBox id="msg" runat="server" />
</form>
</body>
</html>
