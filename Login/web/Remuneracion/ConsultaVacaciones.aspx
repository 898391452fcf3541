<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.ConsultaVacaciones" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<html>
<head><title>Gestión de Sueldos - Consulta de Vacaciones</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<cc1:MsgBox id="msg" runat="server" />
<h3>Consulta de Vacaciones</h3>
<p>Mes <asp:DropDownList id="cboMesIni" runat="server">
    <asp:ListItem Value="1">Enero</asp:ListItem>
    <asp:ListItem Value="2">Febrero</asp:ListItem>
    <asp:ListItem Value="3">Marzo</asp:ListItem>
    <asp:ListItem Value="4">Abril</asp:ListItem>
    <asp:ListItem Value="5">Mayo</asp:ListItem>
    <asp:ListItem Value="6">Junio</asp:ListItem>
    <asp:ListItem Value="7">Julio</asp:ListItem>
    <asp:ListItem Value="8">Agosto</asp:ListItem>
    <asp:ListItem Value="9">Septiembre</asp:ListItem>
    <asp:ListItem Value="10">Octubre</asp:ListItem>
    <asp:ListItem Value="11">Noviembre</asp:ListItem>
    <asp:ListItem Value="12">Diciembre</asp:ListItem>
  </asp:DropDownList></p>
<table>
  <tr>
    <td>Trabajador</td>
    <td><asp:TextBox id="txtTrabajadorIni" runat="server" Width="70px" /> <asp:ImageButton id="btnFindTrabajadorIni" runat="server" AlternateText="..." /></td>
    <td><asp:TextBox id="lblTrabajadorIni" runat="server" Width="200px" /></td>
  </tr>
</table>
<p><asp:CheckBox id="chkResumido" runat="server" Text="Resumido" /></p>
<table>
  <tr>
    <td><sol:ButtonSolveza id="btnMostrar" runat="server" Text="Mostrar" Width="80" /></td>
    <td><sol:ButtonSolveza id="btnVolver" runat="server" Text="Volver" Width="80" /></td>
  </tr>
</table>
<table>
  <tr><td>Departamento</td><td><asp:TextBox id="lblDepartamento" runat="server" ReadOnly="True" /></td></tr>
  <tr><td>Fecha de ingreso</td><td><asp:TextBox id="lblFechaIngreso" runat="server" ReadOnly="True" /></td></tr>
</table>
<asp:DataGrid id="dg" runat="server" />
<asp:DataGrid id="dgResumido" runat="server" />
<p><asp:TextBox id="lblTotal" runat="server" ReadOnly="True" Width="200px" /> <asp:TextBox id="lblTotalDiasHabiles" runat="server" ReadOnly="True" Width="60px" /> <asp:TextBox id="lblTotalDiasProgresivos" runat="server" ReadOnly="True" Width="60px" /></p>
</form>
</body>
</html>
