/*
 * Shows a worker's vacation records for a chosen month of the session year, either as a detailed
 * list or as a summary of pending days. Page_Load wires the worker search popup and defaults the
 * worker to the first row of a browse over all branches on the first request. On every request it
 * locks a normal user to their own id. The show handler picks the detail or summary query from the
 * checkbox, binds the matching grid, hides the other and fills the totals plus the department and
 * hire date from the first row.
 */
using System;
using System.Web;
using System.Data;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using Solveza.Web.Controls;


namespace Login.Remuneracion
{
	/// <summary>
	/// Summary description for ConsultaVacaciones.
	/// </summary>
    public class ConsultaVacaciones : System.Web.UI.Page
    {
        /// <summary>
        /// Popup width in pixels passed to window.open for the worker search.
        /// </summary>
        private const short _widthWinOpen = 770;
        protected TextBox lblTrabajadorIni;
        protected DropDownList cboMesIni;
        protected AspNetMsgBox.MsgBox msg;
        protected ButtonSolveza btnMostrar;
        protected ButtonSolveza btnVolver;
        protected DataGrid dg;
        private Controller _controller;
        private string _idEmpresa;
        /// <summary>
        /// Checked selects the summary query and dgResumido; unchecked selects the detail query and
        /// dg.
        /// </summary>
        protected CheckBox chkResumido;
        protected DataGrid dgResumido;
        protected TextBox lblDepartamento;
        protected TextBox lblFechaIngreso;
        protected TextBox lblTotal;
        protected TextBox lblTotalDiasHabiles;
        protected TextBox lblTotalDiasProgresivos;
        protected TextBox txtTrabajadorIni;
        protected ImageButton btnFindTrabajadorIni;
        private int _ano;
        private int _mes;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            _controller = Controller.GetInstance();
            CustomPrincipal customPrincipal = HttpContext.Current.User as CustomPrincipal;
            if (customPrincipal == null)
                Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

            this._ano = customPrincipal.Ano;
            this._mes = customPrincipal.Mes;

            this.btnFindTrabajadorIni.Attributes["onClick"] = "javascript:window.open('" +
                "Busqueda.aspx?TypeBusqueda=Trabajador" + "&Ano=" + _ano.ToString() + "', null, 'height=455, width=" + _widthWinOpen +
                ", status=yes, toolbar=no, menubar=no, location=no')";

            this._idEmpresa = customPrincipal.idEmpresa;
            if (!this.Page.IsPostBack)
            {
                DSSucursal dSSucursal = _controller.GetSucursalBrowse(_idEmpresa, _mes, _ano);
                // Default worker: the first row of a browse from the first to the last branch.
                // Both tables are read at row 0, so each must return at least one row.
                DSTrabajadorBrowse dStrabajadorBrowse =
                    _controller.GetTrabajadorBrowse(_idEmpresa, _mes, dSSucursal.Tables[0].Rows[0]["idSucursal"].ToString(),
                            dSSucursal.Tables[0].Rows[dSSucursal.Tables[0].Rows.Count - 1]["idSucursal"].ToString(), 1, _ano);
                this.txtTrabajadorIni.Text = dStrabajadorBrowse.Tables[0].Rows[0]["IdTrabajador"].ToString();
                this.lblTrabajadorIni.Text = dStrabajadorBrowse.Tables[0].Rows[0]["Nombre"].ToString() + ' ' +
                    dStrabajadorBrowse.Tables[0].Rows[0]["Paterno"].ToString();
            }
            
            // This sits outside the first-request block, so it also runs on every postback and
            // resets the worker box to the user's own id before btnMostrar_Click reads it. The
            // search button is hidden rather than disabled.
            if (customPrincipal.TipoUsuario == (int)UILogin.Projecto.eTypeUsuario.UserNormal)
            {
                this.txtTrabajadorIni.Text = customPrincipal.idTrabajador;
                DSTrabajador dSTrabajador = _controller.GetTrabajador(_idEmpresa, (short)_mes, customPrincipal.idTrabajador, _ano);
                this.lblTrabajadorIni.Text = dSTrabajador.Tables[0].Rows.Count > 0 ? dSTrabajador.Tables[0].Rows[0]["Nombre"].ToString() + ' ' +
                    dSTrabajador.Tables[0].Rows[0]["Paterno"].ToString() : "";
                this.txtTrabajadorIni.Enabled = false;
                this.btnFindTrabajadorIni.Visible = false;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnMostrar.Click += new System.EventHandler(this.btnMostrar_Click);
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        /// <summary>
        /// Each total sits in its own try block, so a failing query or sum shows 0 instead of
        /// aborting the whole display.
        /// </summary>
        private void btnMostrar_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataSet dsVacaciones = new DataSet();
                
                if (!this.chkResumido.Checked)
                {
                    try
                    {
                        // Detail query for the typed worker and the month from cboMesIni. A parse
                        // failure or a failing query falls to the inner catch, which shows 0 while
                        // the grids keep their previous state.
                        dsVacaciones = this._controller.GetVacacionesWebDetalle(this._idEmpresa, txtTrabajadorIni.Text, int.Parse(this.cboMesIni.SelectedValue.ToString()), this._ano);
                        this.dgResumido.Visible = false;
                        this.dg.Visible = true;
                        this.dg.DataSource = dsVacaciones;
                        this.dg.DataBind();
                        this.lblTotal.Text = "Total Días";
                        // Compute returns DBNull when there are no rows, so the cast to double
                        // throws and the catch shows 0. The format #0.## keeps up to two decimals:
                        // 12.5 prints with one decimal and 15 with none.
                        this.lblTotalDiasHabiles.Text = ((double)dsVacaciones.Tables[0].Compute("SUM(Cant_Dias)", "")).ToString("#0.##");
                    }
                    catch
                    {
                        this.lblTotalDiasHabiles.Text = "0";
                    }
                    // Progressive days are only totalled in the summary view, so the detail view
                    // clears that label.
                    this.lblTotalDiasProgresivos.Text = "";
                }
                else
                {
                    try
                    {
                        dsVacaciones = this._controller.GetVacacionesWebResumen(this._idEmpresa, txtTrabajadorIni.Text, int.Parse(this.cboMesIni.SelectedValue.ToString()), this._ano);
                        this.dg.Visible = false;
                        this.dgResumido.Visible = true;
                        this.dgResumido.DataSource = dsVacaciones;
                        this.dgResumido.DataBind();
                        this.lblTotal.Text = "Total Saldo Días Pendientes";
                        // The summary total counts pending working days instead of the listed
                        // days.
                        this.lblTotalDiasHabiles.Text = ((double)dsVacaciones.Tables[0].Compute("SUM(DiasHabiles)", "")).ToString("#0.##");
                    }
                    catch
                    {
                        this.lblTotalDiasHabiles.Text = "0";
                    }
                    // A separate try block, so a failure in the progressive total does not blank
                    // the working-days total, and the other way round.
                    try
                    {
                        this.lblTotalDiasProgresivos.Text = ((double)dsVacaciones.Tables[0].Compute("SUM(DiasProgreso)", "")).ToString("#0.##");
                    }
                    catch
                    {
                        this.lblTotalDiasProgresivos.Text = "0";
                    }
                }
                // Department and hire date come from the first row of whichever query ran. With no
                // rows, the labels keep their previous text.
                if ((dsVacaciones.Tables.Count > 0) && (dsVacaciones.Tables[0].Rows.Count > 0))
                {
                    this.lblDepartamento.Text = dsVacaciones.Tables[0].Rows[0]["NombreUnidad"].ToString();
                    try
                    {
                        // Uses the short date pattern of the current culture. A null or non-date
                        // value fails the cast and clears the label.
                        this.lblFechaIngreso.Text = ((DateTime) dsVacaciones.Tables[0].Rows[0]["FechaIngreso"]).ToString("d");
                    }
                    catch { this.lblFechaIngreso.Text = ""; }
                }
            }
            catch (Exception ex)
            {
                // Reached by errors outside the inner blocks, such as a missing NombreUnidad
                // column.
                this.msg.ShowMessage("Ha ocurrido un error en el servidor: " + ex.Message, "Error", false);
            }
        }

        /// <summary>
        /// Returns to the home link from the principal, resolved against the URIBase app setting.
        /// </summary>
        private void btnVolver_Click(object sender, System.EventArgs e)
        {
            CustomPrincipal customPrincipal = HttpContext.Current.User as CustomPrincipal;

            string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");

            Response.Redirect(URIBase + customPrincipal.linkHomeSistema);
        }
    }
}
