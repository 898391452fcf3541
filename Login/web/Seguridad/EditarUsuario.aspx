<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Seguridad.EditarUsuario" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<html>
<head><title>Gestión de Sueldos - Usuario</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<h3>Usuario</h3>
<table>
  <tr>
    <td>RUT</td>
    <td><asp:TextBox id="txtRut" runat="server" AutoPostBack="true" MaxLength="9" Columns="10" /> - <asp:TextBox id="txtDV" runat="server" MaxLength="1" Columns="1" />
      <asp:RegularExpressionValidator id="ValidatorRut" runat="server" ControlToValidate="txtRut" ValidationExpression="\d+" ErrorMessage="El rut es incorrecto.">*</asp:RegularExpressionValidator></td>
  </tr>
  <tr><td>Nombre</td><td><asp:TextBox id="txtNombre" runat="server" /></td></tr>
  <tr><td>Apellido paterno</td><td><asp:TextBox id="txtApellidoPaterno" runat="server" /></td></tr>
  <tr><td>Apellido materno</td><td><asp:TextBox id="txtApellidoMaterno" runat="server" /></td></tr>
  <tr><td>Mail</td><td><asp:TextBox id="txtMail" runat="server" /></td></tr>
  <tr>
    <td>Tipo</td>
    <td><asp:DropDownList id="cboTipo" runat="server">
      <asp:ListItem Value="1">Administrador general</asp:ListItem>
      <asp:ListItem Value="2">Administrador</asp:ListItem>
      <asp:ListItem Value="3" Selected="True">Usuario</asp:ListItem>
    </asp:DropDownList></td>
  </tr>
  <tr><td></td><td><asp:CheckBox id="chkHabilitada" runat="server" Text="Habilitada" Checked="true" /></td></tr>
  <tr><td></td><td><asp:CheckBox id="chkCambiarAlIniciar" runat="server" Text="Cambiar la contraseña al iniciar" /></td></tr>
  <tr>
    <td>Contraseña</td>
    <td><asp:TextBox id="txtContrasena" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtContrasena" ErrorMessage="Ingrese la contraseña">*</asp:RequiredFieldValidator></td>
  </tr>
  <tr>
    <td>Confirmar</td>
    <td><asp:TextBox id="txtConfirmar" runat="server" TextMode="Password" />
      <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtConfirmar" ControlToCompare="txtContrasena" ErrorMessage="La confirmación no coincide con la contraseña">*</asp:CompareValidator></td>
  </tr>
</table>
<h4>Empresas</h4>
<table>
  <tr>
    <td>Disponibles<br /><asp:ListBox id="lstEmpresasDisponible" runat="server" Rows="8" Width="250" /></td>
    <td>
      <asp:Button id="btnAddAll" runat="server" Text="&gt;&gt;" CausesValidation="false" /><br />
      <asp:Button id="btnAdd" runat="server" Text="&gt;" CausesValidation="false" /><br />
      <asp:Button id="btnRemove" runat="server" Text="&lt;" CausesValidation="false" /><br />
      <asp:Button id="btnRemoveAll" runat="server" Text="&lt;&lt;" CausesValidation="false" />
    </td>
    <td>Asignadas<br /><asp:ListBox id="lstEmpresasAsignadas" runat="server" Rows="8" Width="250" /></td>
  </tr>
</table>
<table>
  <tr>
    <td><sol:ButtonSolveza id="btnGrabar" runat="server" Text="Grabar" Width="80" /></td>
    <td><sol:ButtonSolveza id="btnCancelar" runat="server" Text="Cancelar" Width="80" /></td>
  </tr>
</table>
<cc1:MsgBox id="msg" runat="server" />
</form>
</body>
</html>
