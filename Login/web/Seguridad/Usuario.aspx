<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc1" TagName="Title" Src="../Title.ascx" %>
<script runat="server">
	// Búsqueda de usuarios web; cada fila lleva a su edición.
	private void Page_Load(object sender, System.EventArgs e)
	{
		grdUsuarios.DataSource = Seguridad.EventsController.Controller.GetInstance().UsuarioFilter(txtRut.Text, txtNombre.Text, txtPaterno.Text, txtMaterno.Text);
		grdUsuarios.DataBind();
	}
</script>
<html>
<head><title>Gestión de Sueldos - Usuarios</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Title id="Title1" runat="server" />
<h3>Usuarios</h3>
RUT <asp:TextBox id="txtRut" runat="server" Columns="10" />
Nombre <asp:TextBox id="txtNombre" runat="server" />
Paterno <asp:TextBox id="txtPaterno" runat="server" />
Materno <asp:TextBox id="txtMaterno" runat="server" />
<asp:Button id="btnBuscar" runat="server" Text="Buscar" />
<a href="EditarUsuario.aspx?idUsuario=0">Nuevo usuario</a>
<asp:DataGrid id="grdUsuarios" runat="server" AutoGenerateColumns="false" CellPadding="3">
  <Columns>
    <asp:HyperLinkColumn HeaderText="RUT" DataTextField="Rut" DataNavigateUrlField="idUsuarioWeb" DataNavigateUrlFormatString="EditarUsuario.aspx?idUsuario={0}" />
    <asp:BoundColumn HeaderText="DV" DataField="DV" />
    <asp:BoundColumn HeaderText="Nombre" DataField="Nombre" />
    <asp:BoundColumn HeaderText="Paterno" DataField="Paterno" />
    <asp:BoundColumn HeaderText="Materno" DataField="Materno" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
