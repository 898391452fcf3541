/*
 * Produces a seniority certificate PDF for one worker as of a chosen date. Page_Load wires a
 * search popup to the worker box and, on the first request, sets the date to today and defaults
 * the worker to the first row of a browse across all branches; a normal user is fixed to their own
 * worker instead. Typing a worker id reloads the name through the TextChanged handler. The show
 * button checks that the session month is closed and open for internet and that general company
 * data exists. It then loads the worker and the workers of that worker's unit, writes the report
 * to a per-session file and redirects to the preview page.
 */
using System;
using System.Web;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using Solveza.Web.Controls;
using Infragistics.WebUI.WebSchedule;
using DrateRix.Reportes;


namespace Login.Remuneracion
{
	/// <summary>
	/// Summary description for CertificadoAntiguedad.
	/// </summary>
    public class CertificadoAntiguedad : System.Web.UI.Page
    {

        /// <summary>
        /// Popup width in pixels passed to window.open for the worker search.
        /// </summary>
        private const short _widthWinOpen = 770;

        protected AspNetMsgBox.MsgBox msg;
        protected ButtonSolveza btnMostrar;
        protected ButtonSolveza btnVolver;
        protected DataGrid dg;
        protected ImageButton btnFindTrabajadorIni;
        protected TextBox txtTrabajadorIni;
        protected WebDateChooser dtpFecha;
        protected TextBox lblTrabajadorIni;
        private Controller _controller;
        private string _idEmpresa;
        private int _ano;
        protected CheckBox chkImprimeLogo;
        protected CheckBox chkImprimeFirma;
        private int _mes;
		
		private void Page_Load(object sender, System.EventArgs e)
        {
            _controller = Controller.GetInstance();
            CustomPrincipal customPrincipal = HttpContext.Current.User as CustomPrincipal;
			if (customPrincipal == null)
				Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");
			
			_idEmpresa = customPrincipal.idEmpresa;
            _ano = customPrincipal.Ano;
            _mes = customPrincipal.Mes;
			// Client-side click handler. The session year is passed to the search page in the
			// query string, and the window opens at 455 pixels high.
			this.btnFindTrabajadorIni.Attributes["onClick"] =	"javascript:window.open('" +
				"Busqueda.aspx?TypeBusqueda=Trabajador" + "&Ano=" + _ano.ToString() + "', null, 'height=455, width=" + _widthWinOpen +
				", status=yes, toolbar=no, menubar=no, location=no')";
            if (!this.Page.IsPostBack)
            {
                // Defaults the certificate date to the server's current date and time.
                this.dtpFecha.Value = DateTime.Now;
                if (!this.Page.IsPostBack)
                {
                    DSSucursal dSSucursal = _controller.GetSucursalBrowse(_idEmpresa, _mes, _ano);
                    // The branch range runs from the first to the last idSucursal row, so the
                    // browse spans every listed branch, and the first worker found becomes the
                    // default. Both tables are read at row 0, so each must return at least one
                    // row.
                    DSTrabajadorBrowse dStrabajadorBrowse =
                        _controller.GetTrabajadorBrowse(_idEmpresa, _mes, dSSucursal.Tables[0].Rows[0]["idSucursal"].ToString(),
                                dSSucursal.Tables[0].Rows[dSSucursal.Tables[0].Rows.Count - 1]["idSucursal"].ToString(), 1, _ano);
                    this.txtTrabajadorIni.Text = dStrabajadorBrowse.Tables[0].Rows[0]["IdTrabajador"].ToString();
                    this.lblTrabajadorIni.Text = dStrabajadorBrowse.Tables[0].Rows[0]["Nombre"].ToString() + ' ' +
                        dStrabajadorBrowse.Tables[0].Rows[0]["Paterno"].ToString();
                }
                // This sits inside the first-request block, so a normal user's id and the disabled
                // controls are set once. Later postbacks rely on the values kept from this first
                // request.
                if (customPrincipal.TipoUsuario == (int)UILogin.Projecto.eTypeUsuario.UserNormal)
                {
                    this.txtTrabajadorIni.Text = customPrincipal.idTrabajador;
                    DSTrabajador dSTrabajador = _controller.GetTrabajador(_idEmpresa, (short)_mes, customPrincipal.idTrabajador, _ano);
                    // The name here is only Nombre and Paterno. An id with no row leaves the label
                    // empty.
                    this.lblTrabajadorIni.Text = dSTrabajador.Tables[0].Rows.Count > 0 ? dSTrabajador.Tables[0].Rows[0]["Nombre"].ToString() + ' ' +
                        dSTrabajador.Tables[0].Rows[0]["Paterno"].ToString() : "";
                    this.txtTrabajadorIni.Enabled = false;
                    this.btnFindTrabajadorIni.Enabled = false;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.txtTrabajadorIni.TextChanged += new System.EventHandler(this.txtTrabajadorIni_TextChanged);
            this.btnMostrar.Click += new System.EventHandler(this.btnMostrar_Click);
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

        /// <summary>
        /// Fires on postback when the worker box text changed. It looks the worker up for the month
        /// of the chosen date and the session year. On a match, the box is rewritten with the
        /// stored IdTrabajador and the name label is refreshed; otherwise both keep the typed
        /// values.
        /// </summary>
        private void txtTrabajadorIni_TextChanged(object sender, System.EventArgs e)
        {
            
        DSTrabajador dSTrabajador = _controller.GetTrabajador(this._idEmpresa, (short)((DateTime)this.dtpFecha.Value).Month, this.txtTrabajadorIni.Text, this._ano);
        if (dSTrabajador.Tables.Count > 0 && dSTrabajador.Tables[0].Rows.Count > 0)
        {
            this.txtTrabajadorIni.Text = dSTrabajador.Tables[0].Rows[0]["IdTrabajador"].ToString();
            this.lblTrabajadorIni.Text = dSTrabajador.Tables[0].Rows[0]["Nombre"].ToString() + ' ' +
                dSTrabajador.Tables[0].Rows[0]["Paterno"].ToString();
        }
        }

        private void btnMostrar_Click(object sender, System.EventArgs e)
        {
            DSEmpresa dSEmpresa = new DSEmpresa();
            DSEmpresaGeneral dSEmpresaGeneral = new DSEmpresaGeneral();
            try
            {
                dSEmpresaGeneral = this._controller.GetEmpresaGeneral(this._idEmpresa, 2);
                dSEmpresa = this._controller.GetEmpresa(this._idEmpresa, this._mes, this._ano);
                DSEmpresa.EmpresaRow empresaRow = null;
                
                if (dSEmpresa.Empresa.Rows.Count > 0)
                {
                    empresaRow = (DSEmpresa.EmpresaRow)dSEmpresa.Empresa.Rows[0];
                    if ((!empresaRow.Cerrado) || (!empresaRow.isAbiertoInternet))
                        throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
                }
                else
                    throw new Exception("No se ha podido traer la información de la empresa para el mes");
                // A missing EmpresaGeneral row stops the report with its own message, after the
                // closing check has passed.
                DSEmpresaGeneral.EmpresaGeneralRow empresaGeneralRow = null;
                if (dSEmpresaGeneral.EmpresaGeneral.Rows.Count > 0)
                    empresaGeneralRow = (DSEmpresaGeneral.EmpresaGeneralRow)dSEmpresaGeneral.EmpresaGeneral.Rows[0];
                else
                    throw new Exception("No se ha podido traer la información General de la empresa para el mes");
                // Worker for the session month. Its first row's IdUnidad is used as both ends of
                // the browse range, so the report's data source holds the workers of that single
                // unit. An id with no row makes Rows[0] throw, and the catch shows the message.
                DSTrabajador dSTrabajador = _controller.GetTrabajador(this._idEmpresa, (short)_mes, this.txtTrabajadorIni.Text,this._ano);
                DSTrabajadorBrowse dst = this._controller.GetTrabajadorBrowse(this._idEmpresa, _mes, ((DSTrabajador.TrabajadorRow)dSTrabajador.Trabajador.Rows[0]).IdUnidad,
                    ((DSTrabajador.TrabajadorRow)dSTrabajador.Trabajador.Rows[0]).IdUnidad, this._ano);
                
                // The disk path uses a backslash and the redirect URL uses a forward slash. Both
                // name the same per-session file, which later requests in that session overwrite.
                string path = Server.MapPath("Reportes\\rptCertificadoAntiguedad" + Session.SessionID + ".pdf");
                rptCertificadoAntiguedad cer = new rptCertificadoAntiguedad();
                cer.FileOut = path;
                cer.DataSourceEmpresa = dSEmpresa;
                cer.DataSourceEmpresaGeneral = dSEmpresaGeneral;
                cer.DataSource = dst;
                cer.DataSourceTrabajador = dSTrabajador;
                // The date chosen in the picker, which the report receives as Fecha.
                cer.Fecha = (DateTime)this.dtpFecha.Value;
                cer.Ano = this._ano;
                cer.ImprimeLogo = this.chkImprimeLogo.Checked;
                cer.ImprimeFirma = this.chkImprimeFirma.Checked;
                cer.FotoLogo = empresaRow.FotoLogo;
                cer.FotoFirma = empresaRow.FotoFirma;
                
                cer.CreateReport();
                Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptCertificadoAntiguedad" + Session.SessionID + ".pdf");
            }
            catch (Exception ex)
            {
                // Only the raw exception text is shown, with an empty title.
                msg.ShowMessage(ex.Message, "", true);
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
