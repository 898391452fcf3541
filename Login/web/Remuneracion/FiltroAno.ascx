<%@ Control Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.FiltroAno" %>
<table>
	<tr>
		<td>Año</td>
		<td><asp:DropDownList id="cboAno" runat="server"></asp:DropDownList></td>
	</tr>
</table>
