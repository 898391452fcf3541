/*
 * Popup lookup page that lists one catalog of the current user's company and lets the opener pick
 * an entry. On the first request it reads the company and month from the signed-in principal and
 * chooses the catalog from the TypeBusqueda query value: branches, workers, business units, cost
 * centers or positions. It then points the grid's first two bound columns at that catalog's key
 * and name fields and binds. While the grid binds, dg_ItemDataBound gives each data row's select
 * cell a click handler that calls the client script function SelectItem with the lookup type, the
 * row key and the shown name.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AspNetMsgBox;
using Solveza.Web.Controls;

namespace DrateRix
{
	public class Busqueda : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		private Remuneraciones.EventsController.Controller _controller;
		private String _idEmpresa;

		protected AspNetMsgBox.MsgBox msg;
		protected  Solveza.Web.Controls.ButtonSolveza btnMostrar;
		protected  Solveza.Web.Controls.ButtonSolveza btnVolver;
		/// <summary>
		/// Index of the grid cell that gets the click handler; cells 0 and 1 hold the key and the
		/// name.
		/// </summary>
		private const byte _colSelect=2; 
		private int _mes;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this._controller = Remuneraciones.EventsController.Controller.GetInstance();
			int _usuario;
			// The as-cast yields null for any other principal type, so the lines below require the
			// request's user to be a Municipalidad.Utils.CustomPrincipal or they throw
			// NullReferenceException.
			Municipalidad.Utils.CustomPrincipal myUser=HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;
            // int.Parse throws FormatException unless the identity name is numeric.
            _usuario  = int.Parse(myUser.Identity.Name);
            int _idUsuario = myUser.idUsuario;
            int _idSistema = myUser.idSistema;
            this._idEmpresa = myUser.idEmpresa;
            this._mes = myUser.Mes;
            

			// The grid is filled only on the initial request; postbacks skip the query. An unknown
			// or missing TypeBusqueda matches no block below, so the grid is never bound and shows
			// nothing.
			if(!Page.IsPostBack)
			{
               
                    // Closing is handled in the browser, so this button causes no server round
                    // trip.
                    this.btnVolver.Attributes["onClick"] = "javascript:window.close();";

                    // buscador sucursal
                    if ((Request["TypeBusqueda"] == "SucursalIni") || (Request["TypeBusqueda"] == "SucursalFin"))
                    {
                        ((BoundColumn)this.dg.Columns[0]).DataField = "idSucursal";
                        ((BoundColumn)this.dg.Columns[1]).DataField = "Nombre";

                        // Branches are filtered by company and the user's current month.
                        Remuneraciones.DataSetFT.DSSucursal Sucursales = this._controller.GetSucursalBrowse(_idEmpresa, this._mes);
                        // DataKeyField must name the same field as column 0, because
                        // dg_ItemDataBound reads the key from DataKeys and not from the cell.
                        this.dg.DataKeyField = "idSucursal";
                        this.dg.DataSource = Sucursales;
                        this.dg.DataBind();
                    }
                    // fin buscador sucursal

                    
                    if ((Request["TypeBusqueda"] == "TrabajadorIni") || (Request["TypeBusqueda"] == "TrabajadorFin"))
                    {
                        ((BoundColumn)this.dg.Columns[0]).DataField = "IdTrabajador";
                        ((BoundColumn)this.dg.Columns[1]).DataField = "Nombre";

                        // Workers are fetched with the two fixed string arguments "001" and "003"
                        // in addition to company and month.
                        Remuneraciones.DataSetFT.DSTrabajadorBrowse Trabajadores = this._controller.GetTrabajadorBrowse(_idEmpresa, this._mes,"001","003");

                        this.dg.DataKeyField = "IdTrabajador";
                        this.dg.DataSource = Trabajadores;
                        this.dg.DataBind();
                    }
                    
                    // buscador Unidad de Negocio
                    if ((Request["TypeBusqueda"] == "UniNegocioIni") || (Request["TypeBusqueda"] == "UniNegocioFin"))
                    {
                        ((BoundColumn)this.dg.Columns[0]).DataField = "IdUnidad";
                        ((BoundColumn)this.dg.Columns[1]).DataField = "Nombre";

                        // Business units depend on the company only, with no month.
                        Remuneraciones.DataSetFT.DSUniNegocio UniNegocios = this._controller.GetUniNegocioBrowse(_idEmpresa);

                        this.dg.DataKeyField = "IdUnidad";
                        this.dg.DataSource = UniNegocios;
                        this.dg.DataBind();
                    }

                    // buscador centro de costo
                    if ((Request["TypeBusqueda"] == "CostoIni") || (Request["TypeBusqueda"] == "CostoFin"))
                    {
                        ((BoundColumn)this.dg.Columns[0]).DataField = "idCentro";
                        ((BoundColumn)this.dg.Columns[1]).DataField = "Nombre";

                        Remuneraciones.DataSetFT.DSCosto Centro = this._controller.GetCostoBrowse(_idEmpresa);

                        this.dg.DataKeyField = "idCentro";
                        this.dg.DataSource = Centro;
                        this.dg.DataBind();
                    }

                    if ((Request["TypeBusqueda"] == "CargosIni") || (Request["TypeBusqueda"] == "CargosFin"))
                    {
                        ((BoundColumn)this.dg.Columns[0]).DataField = "idCargo";
                        ((BoundColumn)this.dg.Columns[1]).DataField = "Nombre";

                        Remuneraciones.DataSetFT.DSCargos Cargos = this._controller.GetCargosBrowse(_idEmpresa,this._mes);

                        this.dg.DataKeyField = "idCargo";
                        this.dg.DataSource = Cargos;
                        this.dg.DataBind();
                    }
              
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the Load and ItemDataBound handlers; it has to run here,
		/// before Load fires, or Page_Load would never be called.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.dg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dg_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{   
			// Header, footer and separator items are skipped; ItemIndex counts only data items, so
			// it can index DataKeys.
			if(e.Item.ItemType ==ListItemType.Item || e.Item.ItemType ==ListItemType.AlternatingItem)
			{				
				// For TypeBusqueda=CargosIni, key 7 and name cell text Gerente, this renders
				// javascript:SelectItem('CargosIni','7', 'Gerente'); on the select cell.
				e.Item.Cells[_colSelect].Attributes["onClick"]="javascript:SelectItem('"+Request["TypeBusqueda"]+"','"+dg.DataKeys[e.Item.ItemIndex].ToString()+"', '"+e.Item.Cells[1].Text+"');";
			}
		}
	}
}
