/*
 * Lets the user pick from/to ranges of branch, worker, business unit and cost center codes. On the
 * first load it takes the month and year from the CustomPrincipal. ReloadData then sets each range
 * to the first and last rows the controller returns, and filters the worker list by the branch
 * range it has just set. Before every render, each search button gets a client onClick that opens
 * Busqueda.aspx in a popup, passing the year kept in ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Municipalidad.Utils;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix
{
	/// <summary>
	/// Filtro de rangos de sucursal, trabajador, unidad de negocio y centro de costo.
	/// </summary>
	public class FiltroAdmin : System.Web.UI.UserControl
	{
		/// <summary>
		/// Each range end is a pair of text boxes: the txt box holds the code that the public
		/// properties return, and the lbl box holds the Nombre of that row.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtSucursalIni;
		protected System.Web.UI.WebControls.TextBox lblSucursalIni;
		protected System.Web.UI.WebControls.TextBox txtSucursalFin;
		protected System.Web.UI.WebControls.TextBox lblSucursalFin;
		protected System.Web.UI.WebControls.TextBox txtTrabajadorIni;
		protected System.Web.UI.WebControls.TextBox lblTrabajadorIni;
		protected System.Web.UI.WebControls.TextBox txtTrabajadorFin;
		protected System.Web.UI.WebControls.TextBox lblTrabajadorFin;
		protected System.Web.UI.WebControls.TextBox txtUniNegocioIni;
		protected System.Web.UI.WebControls.TextBox lblUniNegocioIni;
		protected System.Web.UI.WebControls.TextBox txtUniNegocioFin;
		protected System.Web.UI.WebControls.TextBox lblUniNegocioFin;
		protected System.Web.UI.WebControls.TextBox txtCostoIni;
		protected System.Web.UI.WebControls.TextBox lblCostoIni;
		protected System.Web.UI.WebControls.TextBox txtCostoFin;
		protected System.Web.UI.WebControls.TextBox lblCostoFin;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSucursalIni;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSucursalFin;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnTrabajadorIni;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnTrabajadorFin;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnUniNegocioIni;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnUniNegocioFin;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnCostoIni;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnCostoFin;

		/// <summary>
		/// Both are set again in Page_Load on every request, so if the host page calls ReloadData
		/// before this control's Load, it finds them null.
		/// </summary>
		private Controller _controller;
		private CustomPrincipal _principal;
		private const short _widthWinOpen = 770;

		#region Propiedades
		/// <summary>
		/// Kept in ViewState so it survives postbacks; reading it before it has been set unboxes
		/// null and throws.
		/// </summary>
		public int Mes
		{
			get { return (int)ViewState["Mes"]; }
			set { ViewState["Mes"] = value; }
		}

		public string idSucursalIni { get { return txtSucursalIni.Text; } }
		public string idSucursalFin { get { return txtSucursalFin.Text; } }
		public string TrabajadorIni { get { return txtTrabajadorIni.Text; } }
		public string TrabajadorFin { get { return txtTrabajadorFin.Text; } }
		public string UniNegocioIni { get { return txtUniNegocioIni.Text; } }
		public string UniNegocioFin { get { return txtUniNegocioFin.Text; } }
		public string CentroCostoIni { get { return txtCostoIni.Text; } }
		public string CentroCostoFin { get { return txtCostoFin.Text; } }
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			_controller = Controller.GetInstance();
			_principal = HttpContext.Current.User as CustomPrincipal;
			if (!Page.IsPostBack)
			{
				Mes = _principal.Mes;
				ReloadData(_principal.Ano);
			}
		}

		/// <summary>
		/// Deja los rangos desde el primero al último de cada lista del mes y año.
		/// </summary>
		public void ReloadData(int ano)
		{
			try
			{
				// The year is kept in ViewState because AbrirBusqueda reads it on every later
				// postback, when ReloadData may not run; the month comes from Mes, so a caller
				// changing both must set Mes first.
				ViewState["Ano"] = ano;
				string idEmpresa = _principal.idEmpresa;
				DSSucursal dsSucursal = _controller.GetSucursalBrowse(idEmpresa, Mes, ano);
				AsignarRango(dsSucursal.Tables[0], "idSucursal", txtSucursalIni, lblSucursalIni, txtSucursalFin, lblSucursalFin);
				// Uses the branch codes written by the line above, so the branch range must be
				// filled first; with no branches, both are empty strings.
				DSTrabajadorBrowse dsTrabajador = _controller.GetTrabajadorBrowse(idEmpresa, Mes, txtSucursalIni.Text, txtSucursalFin.Text, ano);
				AsignarRango(dsTrabajador.Tables[0], "IdTrabajador", txtTrabajadorIni, lblTrabajadorIni, txtTrabajadorFin, lblTrabajadorFin);
				// A normal user gets their own worker code at both ends, so the range holds only
				// them.
				if (_principal.TipoUsuario == (int)Login.UILogin.Projecto.eTypeUsuario.UserNormal)
				{
					txtTrabajadorIni.Text = _principal.idTrabajador;
					txtTrabajadorFin.Text = _principal.idTrabajador;
				}
				AsignarRango(_controller.GetUniNegocioBrowse(idEmpresa, ano).Tables[0], "IdUnidad", txtUniNegocioIni, lblUniNegocioIni, txtUniNegocioFin, lblUniNegocioFin);
				AsignarRango(_controller.GetCostoBrowse(idEmpresa, ano).Tables[0], "idCentro", txtCostoIni, lblCostoIni, txtCostoFin, lblCostoFin);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clears all four boxes, then, if the table has rows, copies the trimmed code and the name
		/// from the first and last rows in the order returned; for rows 001, 005, 009 the range
		/// becomes 001 to 009.
		/// </summary>
		private void AsignarRango(DataTable dt, string campo, TextBox txtIni, TextBox lblIni, TextBox txtFin, TextBox lblFin)
		{
			txtIni.Text = lblIni.Text = txtFin.Text = lblFin.Text = "";
			if (dt.Rows.Count > 0)
			{
				txtIni.Text = dt.Rows[0][campo].ToString().Trim();
				lblIni.Text = dt.Rows[0]["Nombre"].ToString();
				txtFin.Text = dt.Rows[dt.Rows.Count - 1][campo].ToString().Trim();
				lblFin.Text = dt.Rows[dt.Rows.Count - 1]["Nombre"].ToString();
			}
		}

		#region Busqueda
		private void Page_PreRender(object sender, System.EventArgs e)
		{
			// A JavaScript fragment that closes the URL literal, appends the URI-encoded values
			// the branch boxes hold at click time, and reopens the literal; only the worker
			// searches get it.
			string sucursales = "&SucursalIni=' + encodeURIComponent(document.getElementById('" + txtSucursalIni.ClientID +
				"').value) + '&SucursalFin=' + encodeURIComponent(document.getElementById('" + txtSucursalFin.ClientID + "').value) + '";
			AbrirBusqueda(btnSucursalIni, "SucursalIni", "");
			AbrirBusqueda(btnSucursalFin, "SucursalFin", "");
			AbrirBusqueda(btnTrabajadorIni, "TrabajadorIni", sucursales);
			AbrirBusqueda(btnTrabajadorFin, "TrabajadorFin", sucursales);
			AbrirBusqueda(btnUniNegocioIni, "UniNegocioIni", "");
			AbrirBusqueda(btnUniNegocioFin, "UniNegocioFin", "");
			AbrirBusqueda(btnCostoIni, "CostoIni", "");
			AbrirBusqueda(btnCostoFin, "CostoFin", "");
		}

		private void AbrirBusqueda(HtmlInputButton btn, string typeBusqueda, string sucursales)
		{
			// Opens Busqueda.aspx with TypeBusqueda, Ano and the optional fragment in a window 455
			// pixels high and _widthWinOpen wide; if ViewState has no Ano, ToString throws.
			btn.Attributes["onClick"] = "javascript:window.open('Busqueda.aspx?TypeBusqueda=" + typeBusqueda + "&Ano=" + ViewState["Ano"].ToString() +
				sucursales + "', null, 'height=455, width=" + _widthWinOpen + ", status=yes, toolbar=no, menubar=no, location=no');";
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.PreRender += new System.EventHandler(this.Page_PreRender);
		}
		#endregion
	}
}
