<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.CertificadoAntiguedad" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Infragistics" %>
<html>
<head><title>Gestión de Sueldos - Certificado de Antigüedad</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<cc1:MsgBox id="msg" runat="server" />
<h3>Certificado de Antigüedad</h3>
<table>
  <tr>
    <td>Trabajador</td>
    <td><asp:TextBox id="txtTrabajadorIni" runat="server" Width="70px" AutoPostBack="True" /> <asp:ImageButton id="btnFindTrabajadorIni" runat="server" AlternateText="..." /></td>
    <td><asp:TextBox id="lblTrabajadorIni" runat="server" Width="200px" /></td>
  </tr>
</table>
<p>Fecha <igsch:WebDateChooser id="dtpFecha" runat="server" /></p>
<p>
  <asp:CheckBox id="chkImprimeLogo" runat="server" Text="Imprime logo" /><br />
  <asp:CheckBox id="chkImprimeFirma" runat="server" Text="Imprime firma" /><br />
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
