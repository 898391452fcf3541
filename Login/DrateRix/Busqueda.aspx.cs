/*
 * Serves a pop-up lookup grid. The query string's TypeBusqueda picks which list the controller
 * returns: Sucursal, Trabajador, UniNegocio, Costo or Cargos. Each list is for the signed-in
 * user's company and month and the Ano parameter, and TypeBusqueda also picks which fields fill
 * the grid's first two columns and its key. Each row's button cell gets a client-side click that
 * passes the lookup type, the row key and the row's name text to a SelectItem script. For
 * Trabajador lookups, btnMostrar re-queries the list and narrows it by the code and name text the
 * user typed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Municipalidad.Utils;
using Remuneraciones;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix
{
	/// <summary>
	/// Descripción breve de Busqueda.
	/// </summary>
	public class Busqueda : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg;

		/// <summary>
		/// Fetched anew on every load; the click handler relies on Page_Load having set this and
		/// the other fields first, since Load runs before postback events.
		/// </summary>
		Controller _controller;
		string _idEmpresa;
		private int _mes;
		private int _ano;
		/// <summary>
		/// Index of the grid cell whose text becomes the third SelectItem argument; every branch of
		/// Page_Load binds column 1 to Nombre.
		/// </summary>
		private const byte _colSelect = 1;
		/// <summary>
		/// Index of the cell that receives the onClick script.
		/// </summary>
		private const byte _colBtn = 2;
	
		public int Ano
		{
			set { _ano = value; }
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			_controller = Controller.GetInstance(); 
			CustomPrincipal oPrincipal = System.Web.HttpContext.Current.User as CustomPrincipal;
			_idEmpresa = oPrincipal.idEmpresa;
			_mes = oPrincipal.Mes;

			// Read on every request, postbacks included; int.Parse throws when Ano is missing or
			// not a whole number.
			_ano = int.Parse(Request["Ano"]);

			// The grid is bound only on the first request; on postback only btnMostrar_Click
			// rebinds it, and only for Trabajador lookups.
			if (!Page.IsPostBack)
			{
				btnVolver.Attributes["onClick"] = "javascript:window.close();";
				// The Ini and Fin variants of each kind load the same data and differ only in the
				// type string echoed to SelectItem.
				if (Request["TypeBusqueda"]=="SucursalIni" || Request["TypeBusqueda"]=="SucursalFin")
				{
					((BoundColumn)dg.Columns[0]).DataField = "idSucursal";
					((BoundColumn)dg.Columns[1]).DataField = "Nombre";

					DSSucursal dataSource = _controller.GetSucursalBrowse(_idEmpresa, _mes, _ano);
					dg.DataKeyField = "idSucursal";
					dg.DataSource = dataSource;
					dg.DataBind();
				}
				if (Request["TypeBusqueda"]=="TrabajadorIni" || Request["TypeBusqueda"]=="TrabajadorFin")
				{
					((BoundColumn)dg.Columns[0]).DataField = "IdTrabajador";
					((BoundColumn)dg.Columns[1]).DataField = "Nombre";


					// Request returns null for an absent key, so either Sucursal bound may reach
					// GetTrabajadorBrowse as null.
					string SucursalIni = Request["SucursalIni"];
					string SucursalFin = Request["SucursalFin"];

					DSTrabajadorBrowse dataSource = _controller.GetTrabajadorBrowse(_idEmpresa, _mes, 
						SucursalIni, SucursalFin, _ano);
					
					dg.DataKeyField = "IdTrabajador";
					dg.DataSource = dataSource;
					dg.DataBind();
				}
				
				// Same query as the TrabajadorIni/Fin case; only the type echoed to SelectItem
				// differs.
				if (Request["TypeBusqueda"] == "Trabajador" || Request["TypeBusqueda"] == "TrabajadorFinOut")
				{
					((BoundColumn)dg.Columns[0]).DataField = "IdTrabajador";
					((BoundColumn)dg.Columns[1]).DataField = "Nombre";


					string SucursalIni = Request["SucursalIni"];
					string SucursalFin = Request["SucursalFin"];

					DSTrabajadorBrowse dataSource = _controller.GetTrabajadorBrowse(_idEmpresa, _mes, 
						SucursalIni, SucursalFin, _ano);
					
					dg.DataKeyField = "IdTrabajador";
					dg.DataSource = dataSource;
					dg.DataBind();
				}

				// Starts a separate if/else-if chain after independent ifs, so a TypeBusqueda that
				// matches nothing leaves the grid unbound.
				if (Request["TypeBusqueda"]=="UniNegocioIni" || Request["TypeBusqueda"]=="UniNegocioFin")
				{
					((BoundColumn)dg.Columns[0]).DataField = "IdUnidad";
					((BoundColumn)dg.Columns[1]).DataField = "Nombre";

					
					// UniNegocio and Costo lists are fetched by company and year only; _mes is not
					// passed.
					DSUniNegocio dataSource = _controller.GetUniNegocioBrowse(_idEmpresa,  _ano);

					dg.DataKeyField = "IdUnidad";
					dg.DataSource = dataSource;
					dg.DataBind();

				}
				else if (Request["TypeBusqueda"]=="CostoIni" || Request["TypeBusqueda"]=="CostoFin")
				{
					((BoundColumn)dg.Columns[0]).DataField = "idCentro";
					((BoundColumn)dg.Columns[1]).DataField = "Nombre";

					DSCosto dataSource = _controller.GetCostoBrowse(_idEmpresa,  _ano);

					dg.DataKeyField = "idCentro";
					dg.DataSource = dataSource;
					dg.DataBind();
				}
				else if (Request["TypeBusqueda"]=="CargosIni" || Request["TypeBusqueda"]=="CargosFin")
				{
					((BoundColumn)dg.Columns[0]).DataField = "idCargo";
					((BoundColumn)dg.Columns[1]).DataField = "Nombre";

					DSCargos dataSource = _controller.GetCargosBrowse(_idEmpresa, _mes, _ano);

					dg.DataKeyField = "idCargo";
					dg.DataSource = dataSource;
					dg.DataBind();

				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnMostrar.Click += new System.EventHandler(this.btnMostrar_Click);
			this.dg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dg_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Runs for each bound row; header and footer items are skipped, and for data rows
		/// ItemIndex lines up with DataKeys.
		/// </summary>
		private void dg_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem )
			{
				// Each argument goes through EncodeJsString before it is placed inside the
				// single-quoted JavaScript literals of the attribute.
				e.Item.Cells[_colBtn].Attributes["onClick"] = "javascript:SelectItem('" + EncodeJsString(Request["TypeBusqueda"]) + "','" + 
					EncodeJsString(dg.DataKeys[e.Item.ItemIndex].ToString()) + "', '" + EncodeJsString(e.Item.Cells[_colSelect].Text) + "');";
			}
		}

		private static string EncodeJsString(string value)
		{
			if (value == null)
				return "";
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (char.IsLetterOrDigit(c) || c == ' ' || c == '.' || c == '-' || c == '_' || c == ',')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}
		protected Solveza.Web.Controls.ButtonSolveza btnMostrar;
		protected Solveza.Web.Controls.ButtonSolveza btnVolver;
		protected AspNetMsgBox.MsgBox msg;
		protected System.Web.UI.WebControls.TextBox txtCodigo;
		protected System.Web.UI.WebControls.TextBox txtNombre;

		/// <summary>
		/// Only the Trabajador lookups react; for any other TypeBusqueda the click changes nothing.
		/// </summary>
		private void btnMostrar_Click(object sender, System.EventArgs e)
		{
			if (Request["TypeBusqueda"] == "TrabajadorIni" || Request["TypeBusqueda"]=="TrabajadorFin")
			{
				((BoundColumn)dg.Columns[0]).DataField = "IdTrabajador";
				((BoundColumn)dg.Columns[1]).DataField = "Nombre";

				string SucursalIni = Request["SucursalIni"];
				string SucursalFin = Request["SucursalFin"];

				// The list is fetched again rather than reused from the first bind, then filtered
				// in memory.
				DSTrabajadorBrowse oDS = _controller.GetTrabajadorBrowse(_idEmpresa, _mes, 
					SucursalIni, SucursalFin, _ano);
				dg.DataKeyField = "IdTrabajador";

				//Rows to start with
				DSTrabajadorBrowse oTempDataSource = new DSTrabajadorBrowse();

				// Builds a DataTable.Select expression: apostrophes are doubled for the string
				// literal, and [ ] * % are wrapped in brackets so LIKE takes them literally. Code
				// 12% gives idTrabajador LIKE '%12[%]%'. With both boxes filled the clauses join
				// with AND, and with neither the empty filter selects all rows.
				string Filtro = "";
						
				if(txtCodigo.Text != "")
					Filtro = "idTrabajador LIKE '%" + Regex.Replace(txtCodigo.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]") + "%'";
				if(txtCodigo.Text != "" && txtNombre.Text != "")
					Filtro = Filtro + " AND ";
				if(txtNombre.Text != "")
					Filtro = Filtro + "Nombre LIKE '%" + Regex.Replace(txtNombre.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]") + "%'";
						
				// Matching rows are copied into a fresh typed set so the grid shows only them.
				foreach (DataRow dr in oDS.TrabajadorBrowse.Select(Filtro))
				{
					oTempDataSource.TrabajadorBrowse.ImportRow(dr);
				}
						
				dg.DataSource = oTempDataSource;
				dg.DataBind();
			}
			
			// Repeats the filtering above for the Trabajador and TrabajadorFinOut types.
			if (Request["TypeBusqueda"] == "Trabajador" || Request["TypeBusqueda"]=="TrabajadorFinOut")
			{
				((BoundColumn)dg.Columns[0]).DataField = "IdTrabajador";
				((BoundColumn)dg.Columns[1]).DataField = "Nombre";

				string SucursalIni = Request["SucursalIni"];
				string SucursalFin = Request["SucursalFin"];

				DSTrabajadorBrowse oDS = _controller.GetTrabajadorBrowse(_idEmpresa, _mes, 
					SucursalIni, SucursalFin, _ano);
				dg.DataKeyField = "IdTrabajador";

				//Rows to start with
				DSTrabajadorBrowse oTempDataSource = new DSTrabajadorBrowse();

				string Filtro = "";
						
				if(txtCodigo.Text != "")
					Filtro = "idTrabajador LIKE '%" + Regex.Replace(txtCodigo.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]") + "%'";
				if(txtCodigo.Text != "" && txtNombre.Text != "")
					Filtro = Filtro + " AND ";
				if(txtNombre.Text != "")
					Filtro = Filtro + "Nombre LIKE '%" + Regex.Replace(txtNombre.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]") + "%'";
						
				foreach (DataRow dr in oDS.TrabajadorBrowse.Select(Filtro))
				{
					oTempDataSource.TrabajadorBrowse.ImportRow(dr);
				}
						
				dg.DataSource = oTempDataSource;
				dg.DataBind();
			}
			
		}
	}
}
