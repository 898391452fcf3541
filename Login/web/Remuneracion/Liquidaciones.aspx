<%@ Page Language="C#" AutoEventWireup="false" Inherits="DrateRix.Liquidaciones" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FiltroMesAno" Src="FiltroMesAno.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FiltroAdmin" Src="FiltroAdmin.ascx" %>
<html>
<head><title>Gestión de Sueldos - Liquidaciones de Sueldo</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<cc1:MsgBox id="msg" runat="server" />
<h3>Liquidaciones de Sueldo</h3>
<uc1:FiltroMesAno id="FiltroMesAno1" runat="server" />
<uc1:FiltroAdmin id="FiltroAdmin1" runat="server" />
<p>
  <asp:CheckBox id="chkPieDeposito" runat="server" Text="Pie de depósito" /><br />
  <asp:CheckBox id="chkImprimeLogo" runat="server" Text="Imprime logo" /><br />
  <asp:CheckBox id="chkFirma" runat="server" Text="Firma" /><br />
  <asp:CheckBox id="chkTimbre" runat="server" Text="Timbre" /><br />
  <asp:CheckBox id="chkCargo" runat="server" Text="Cargo" /><br />
</p>
<table>
  <tr>
    <td><sol:ButtonSolveza id="btnMostrar" runat="server" Text="Mostrar" Width="80" /></td>
    <td><sol:ButtonSolveza id="btnVolver" runat="server" Text="Volver" Width="80" /></td>
  </tr>
</table>
</form>
</body>
</html>
