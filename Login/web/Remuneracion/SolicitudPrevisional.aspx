<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.SolicitudPrevisional" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<html>
<head><title>Gestión de Sueldos - Solicitud Previsional</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<cc1:MsgBox id="msg" runat="server" />
<h3>Solicitud Previsional</h3>
<table>
  <tr><td>Asunto</td><td><asp:TextBox id="txtAsunto" runat="server" Width="400px" /></td></tr>
  <tr><td>Descripción</td><td><asp:TextBox id="txtCuerpo" runat="server" TextMode="MultiLine" Rows="8" Width="400px" /></td></tr>
</table>
<p><asp:Label id="lblError" runat="server" Visible="False" /></p>
<table>
  <tr>
    <td><sol:ButtonSolveza id="btnMostrar" runat="server" Text="Enviar" Width="80" /></td>
    <td><sol:ButtonSolveza id="btnVolver" runat="server" Text="Volver" Width="80" /></td>
  </tr>
</table>
</form>
</body>
</html>
