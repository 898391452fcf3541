<%@ Page Language="C#" AutoEventWireup="false" Inherits="DrateRix.ResumenRemuneracion" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FiltroMesAno" Src="FiltroMesAno.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FiltroAdmin" Src="FiltroAdmin.ascx" %>
<html>
<head><title>Gestión de Sueldos - Resumen de Remuneraciones</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<cc1:MsgBox id="msg" runat="server" />
<h3>Resumen de Remuneraciones</h3>
<uc1:FiltroMesAno id="FiltroMesAno1" runat="server" />
<uc1:FiltroAdmin id="FiltroAdmin1" runat="server" />
<p>
  <asp:CheckBox id="chkEmpresarial" runat="server" Text="Empresarial" /><br />
</p>
<table>
  <tr>
    <td><sol:ButtonSolveza id="btnMostrar" runat="server" Text="Mostrar" Width="80" /></td>
    <td><sol:ButtonSolveza id="btnMostrarExcel" runat="server" Text="Excel" Width="80" /></td>
    <td><sol:ButtonSolveza id="btnVolver" runat="server" Text="Volver" Width="80" /></td>
  </tr>
</table>
</form>
</body>
</html>
