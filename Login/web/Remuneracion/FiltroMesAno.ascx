<%@ Control Language="C#" AutoEventWireup="false" Inherits="DrateRix.FiltroMesAno" %>
<table>
	<tr>
		<td>Mes</td>
		<td><asp:DropDownList id="cboMes" runat="server" AutoPostBack="True"></asp:DropDownList></td>
		<td>Año</td>
		<td><asp:DropDownList id="cboAno" runat="server" AutoPostBack="True"></asp:DropDownList></td>
	</tr>
</table>
