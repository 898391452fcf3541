<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.Modulos" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<html>
<head><title>Gestión de Sueldos - Módulos</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<h3>Módulos</h3>
<table>
  <tr>
    <td valign="top"><ignav:UltraWebTree id="treeModulos" runat="server" /></td>
    <td valign="top">
      <table>
        <tr><td>Nombre</td><td><asp:TextBox id="txtNombre" runat="server" /></td></tr>
        <tr><td>Link</td><td><asp:TextBox id="txtLink" runat="server" Columns="40" /></td></tr>
        <tr><td></td><td><asp:CheckBox id="chkEnableAdmin" runat="server" Text="Habilitado para administradores" /></td></tr>
        <tr><td></td><td><asp:CheckBox id="chkEnableUser" runat="server" Text="Habilitado para usuarios" Checked="true" /></td></tr>
      </table>
      <table>
        <tr>
          <td><sol:ButtonSolveza id="btnAgregar" runat="server" Text="Agregar" Width="80" /></td>
          <td><sol:ButtonSolveza id="btnGuardar" runat="server" Text="Guardar" Width="80" Enabled="false" /></td>
          <td><sol:ButtonSolveza id="btnCancelar" runat="server" Text="Cancelar" Width="80" Enabled="false" /></td>
          <td><sol:ButtonSolveza id="btnEliminar" runat="server" Text="Eliminar" Width="80" Enabled="false" /></td>
          <td><sol:ButtonSolveza id="btnSalir" runat="server" Text="Salir" Width="80" /></td>
        </tr>
      </table>
    </td>
  </tr>
</table>
</form>
</body>
</html>
