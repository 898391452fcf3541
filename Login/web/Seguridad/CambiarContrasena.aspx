<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Seguridad.CambiarContrasena" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<html>
<head><title>Cambiar contraseña</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>Cambiar contraseña del usuario</h3>
<table>
  <tr>
    <td>Contraseña nueva</td>
    <td><asp:TextBox id="txtContrasena" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator id="valContrasena" runat="server" ControlToValidate="txtContrasena" ErrorMessage="Ingrese la contraseña nueva">*</asp:RequiredFieldValidator></td>
  </tr>
  <tr>
    <td>Confirmar</td>
    <td><asp:TextBox id="txtConfirmar" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator id="reqConfirmar" runat="server" ControlToValidate="txtConfirmar" ErrorMessage="Confirme la contraseña nueva">*</asp:RequiredFieldValidator>
      <asp:CompareValidator id="valConfirmar" runat="server" ControlToValidate="txtConfirmar" ControlToCompare="txtContrasena" ErrorMessage="La confirmación no coincide con la contraseña nueva">*</asp:CompareValidator></td>
  </tr>
</table>
<asp:ImageButton id="ibnGuardar" runat="server" AlternateText="Guardar" />
<asp:ImageButton id="ibnSalir" runat="server" AlternateText="Salir" CausesValidation="false" />
<cc1:MsgBox id="msg" runat="server" />
</form>
</body>
</html>
