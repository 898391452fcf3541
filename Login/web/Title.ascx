<%@ Control Language="C#" AutoEventWireup="false" Inherits="DrateRix.Title" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics" %>
<table width="100%">
  <tr>
    <td><b><asp:Label id="lblEmpresa" runat="server" /></b></td>
    <td><asp:Label id="lblUsuario" runat="server" /></td>
    <td align="right">
      <asp:LinkButton id="ibtnCambiarContrasena" runat="server">Cambiar contraseña</asp:LinkButton> |
      <asp:LinkButton id="LinkButton1" runat="server">Salir</asp:LinkButton>
    </td>
  </tr>
</table>
<ignav:UltraWebMenu id="mnuPrincipal" runat="server" />
<hr />
