<%@ Page Language="C#" AutoEventWireup="false" Inherits="DrateRix.Busqueda" %>
<%@ Register TagPrefix="sol" Namespace="Solveza.Web.Controls" Assembly="Solveza.Web.Controls" %>
<%@ Register TagPrefix="cc1" Namespace="AspNetMsgBox" Assembly="AspNetMsgBox" %>
<html>
<head>
<title>Gestión de Sueldos - Búsqueda</title>
<script type="text/javascript">
// Deja el código y el nombre elegidos en los campos txt<Tipo> y lbl<Tipo> de la página que abrió la búsqueda.
function SelectItem(tipo, id, nombre)
{
	if (tipo == 'Trabajador') tipo = 'TrabajadorIni';
	if (tipo == 'TrabajadorFinOut') tipo = 'TrabajadorFin';
	var campos = window.opener.document.getElementsByTagName('*');
	for (var i = 0; i < campos.length; i++)
	{
		var valor = null;
		if (TerminaEn(campos[i].id, 'txt' + tipo)) valor = id;
		if (TerminaEn(campos[i].id, 'lbl' + tipo)) valor = nombre;
		if (valor == null) continue;
		if (campos[i].tagName == 'INPUT') campos[i].value = valor; else campos[i].innerHTML = valor;
	}
	window.close();
}
function TerminaEn(id, nombre)
{
	return id == nombre || id.substr(id.length - nombre.length - 1) == '_' + nombre;
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<cc1:MsgBox id="msg" runat="server" />
<table>
  <tr>
    <td>Código</td><td><asp:TextBox id="txtCodigo" runat="server" /></td>
    <td>Nombre</td><td><asp:TextBox id="txtNombre" runat="server" /></td>
    <td><sol:ButtonSolveza id="btnMostrar" runat="server" Text="Mostrar" Width="80" /></td>
    <td><sol:ButtonSolveza id="btnVolver" runat="server" Text="Volver" Width="80" /></td>
  </tr>
</table>
<asp:DataGrid id="dg" runat="server" AutoGenerateColumns="False">
  <Columns>
    <asp:BoundColumn HeaderText="Código" />
    <asp:BoundColumn HeaderText="Nombre" />
    <asp:TemplateColumn><ItemTemplate><a href="#">Seleccionar</a></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
