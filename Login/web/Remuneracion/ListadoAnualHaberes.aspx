<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.ListadoAnualHaberes" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FiltroAno" Src="FiltroAno.ascx" %>
<html>
<head><title>Gestión de Sueldos - Listado Anual de Haberes</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<cc1:MsgBox id="msg" runat="server" />
<h3>Listado Anual de Haberes</h3>
<uc1:FiltroAno id="FiltroAno1" runat="server" />
<p>Mes desde <asp:DropDownList id="cboMesIni" runat="server">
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
  </asp:DropDownList> hasta <asp:DropDownList id="cboMesFin" runat="server">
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
    <td>Trabajador desde</td>
    <td><asp:TextBox id="txtTrabajadorIni" runat="server" Width="70px" /> <asp:ImageButton id="btnFindTrabajadorIni" runat="server" AlternateText="..." /></td>
    <td><asp:TextBox id="lblTrabajadorIni" runat="server" Width="200px" /></td>
    <td>hasta</td>
    <td><asp:TextBox id="txtTrabajadorFin" runat="server" Width="70px" /> <asp:ImageButton id="btnFindTrabajadorFin" runat="server" AlternateText="..." /></td>
    <td><asp:TextBox id="lblTrabajadorFin" runat="server" Width="200px" /></td>
  </tr>
</table>
<p>Haber desde <asp:DropDownList id="cboHaberIni" runat="server" AutoPostBack="True" /> hasta <asp:DropDownList id="cboHaberFin" runat="server" /></p>
<p>Tipo <asp:DropDownList id="cboTipo" runat="server">
    <asp:ListItem Value="1">Por trabajador</asp:ListItem>
    <asp:ListItem Value="2">Por mes</asp:ListItem>
  </asp:DropDownList></p>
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
