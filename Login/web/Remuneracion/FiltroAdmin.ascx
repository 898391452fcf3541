<%@ Control Language="C#" AutoEventWireup="false" Inherits="DrateRix.FiltroAdmin" %>
<table>
	<tr><td></td><td colspan="2">Desde</td><td colspan="2">Hasta</td></tr>
	<tr>
		<td>Sucursal</td>
		<td><asp:TextBox id="txtSucursalIni" runat="server" Width="70px"></asp:TextBox><input id="btnSucursalIni" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblSucursalIni" runat="server" Width="200px"></asp:TextBox></td>
		<td><asp:TextBox id="txtSucursalFin" runat="server" Width="70px"></asp:TextBox><input id="btnSucursalFin" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblSucursalFin" runat="server" Width="200px"></asp:TextBox></td>
	</tr>
	<tr>
		<td>Trabajador</td>
		<td><asp:TextBox id="txtTrabajadorIni" runat="server" Width="70px"></asp:TextBox><input id="btnTrabajadorIni" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblTrabajadorIni" runat="server" Width="200px"></asp:TextBox></td>
		<td><asp:TextBox id="txtTrabajadorFin" runat="server" Width="70px"></asp:TextBox><input id="btnTrabajadorFin" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblTrabajadorFin" runat="server" Width="200px"></asp:TextBox></td>
	</tr>
	<tr>
		<td>Unidad de Negocio</td>
		<td><asp:TextBox id="txtUniNegocioIni" runat="server" Width="70px"></asp:TextBox><input id="btnUniNegocioIni" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblUniNegocioIni" runat="server" Width="200px"></asp:TextBox></td>
		<td><asp:TextBox id="txtUniNegocioFin" runat="server" Width="70px"></asp:TextBox><input id="btnUniNegocioFin" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblUniNegocioFin" runat="server" Width="200px"></asp:TextBox></td>
	</tr>
	<tr>
		<td>Centro de Costo</td>
		<td><asp:TextBox id="txtCostoIni" runat="server" Width="70px"></asp:TextBox><input id="btnCostoIni" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblCostoIni" runat="server" Width="200px"></asp:TextBox></td>
		<td><asp:TextBox id="txtCostoFin" runat="server" Width="70px"></asp:TextBox><input id="btnCostoFin" type="button" value="..." runat="server" /></td>
		<td><asp:TextBox id="lblCostoFin" runat="server" Width="200px"></asp:TextBox></td>
	</tr>
</table>
