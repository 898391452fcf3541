/*
 * Produces a PDF summary report of pension contributions for one month and year, filtered by the
 * admin ranges, and sends the browser to a preview page. Page_Load runs on every request. It reads
 * the signed-in CustomPrincipal into the company and user fields and wires the month/year filter's
 * Change event. OnChange keeps the admin filter in step with the chosen period. The Show handler
 * checks that the company's month is closed and open for internet, then queries, renders and
 * redirects; any exception becomes a message box. The Back button returns to the user's home link.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using DrateRix.Reportes;
using AspNetMsgBox;
using System.Resources;
using Solveza.Web.Controls;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix
{
	/// <summary>
	/// Summary description for ResumenPrevisional.
	/// </summary>
	public class ResumenPrevisional : System.Web.UI.Page
	{
        protected ButtonSolveza btnVolver;
		protected MsgBox msg;
		protected System.Web.UI.WebControls.DataGrid dg;
		/// <summary>
		/// Set in Page_Load, which runs before the button click events, so the click handlers can
		/// rely on it.
		/// </summary>
		private Controller _controller;
        protected FiltroAdmin FiltroAdmin1;
        protected FiltroMesAno FiltroMesAno1;
        private string _idEmpresa;
        private string Usuario;
        protected ButtonSolveza btnMostrar;
        protected CheckBox chkEmpresarial;
        /// <summary>
        /// Copied from the principal but never read here; the report month comes from
        /// FiltroMesAno1.
        /// </summary>
        private int _mes;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
            _controller = Controller.GetInstance();
            // The "as" cast gives null when the current user is not a CustomPrincipal, which the
            // check below sends to the login page.
            Municipalidad.Utils.CustomPrincipal p = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;

            if (p == null)
                Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

            int idUsuario = p.idUsuario;
            int idSistema = p.idSistema;
            _idEmpresa = p.idEmpresa;
            Usuario = p.Usuario;

            FiltroMesAno1.idEmpresa = _idEmpresa;
            // Handlers added with += are not kept between requests, so the subscription is
            // repeated on every load.
            FiltroMesAno1.Change += new System.EventHandler(OnChange);
            _mes = p.Mes;
            // Users in that role get no admin range filter on screen, but btnMostrar_Click still
            // reads the hidden control's range properties.
            if (p.TipoUsuario == (int) Seguridad.DataSetFT.DSUsuarioWeb.DSUsuarioRowRolEnum.TrabajadorDatosPersonales)
                this.FiltroAdmin1.Visible = false;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first, so Page_Load is attached before the Load event
			// fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnMostrar.Click += new System.EventHandler(btnMostrar_Click);
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

        private void btnMostrar_Click(object sender, EventArgs e)
        {
            DSResumenPrevisional ds = new DSResumenPrevisional();
            DSEmpresa dsEmpresa = new DSEmpresa();
            DSEmpresaGeneral dsEmpresaGeneral = new DSEmpresaGeneral();
            
            try
            {
                // The Hijos allowance value is passed as an int; Rows[0] below expects at least
                // one row back.
                dsEmpresaGeneral = _controller.GetEmpresaGeneral(_idEmpresa, (int)DSEmpresa.AsignacionFamiliarEnum.Hijos);
                dsEmpresa = _controller.GetEmpresa(_idEmpresa, FiltroMesAno1.Mes, FiltroMesAno1.Ano);

                DSEmpresa.EmpresaRow rowEmpresa = null;
                DSEmpresaGeneral.EmpresaGeneralRow RowEmpresaGral = (DSEmpresaGeneral.EmpresaGeneralRow)dsEmpresaGeneral.EmpresaGeneral.Rows[0];
                if (dsEmpresa.Empresa.Rows.Count > 0)
                {
                    rowEmpresa = (DSEmpresa.EmpresaRow)dsEmpresa.Empresa.Rows[0];
                    // Both flags must be true: for example, Cerrado true with isAbiertoInternet
                    // false throws, and the catch shows the text.
                    if (!rowEmpresa.Cerrado || !rowEmpresa.isAbiertoInternet)
                        throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
                }
                else
                    throw new Exception("No se ha podido traer la información de la empresa para el mes");

                // The ninth argument is -1 when the Empresarial box is checked and 1 otherwise;
                // the month, year and range bounds all come from the two filter controls.
                ds = _controller.GetListadoResumenPrevisional(_idEmpresa, FiltroMesAno1.Mes, FiltroAdmin1.idSucursalIni,
                    FiltroAdmin1.idSucursalFin, FiltroAdmin1.TrabajadorIni, FiltroAdmin1.TrabajadorFin,
                    FiltroAdmin1.UniNegocioIni, FiltroAdmin1.UniNegocioFin,
                    (chkEmpresarial.Checked)?-1:1, FiltroAdmin1.CentroCostoIni, FiltroAdmin1.CentroCostoFin,
                    FiltroMesAno1.Ano);

                // The session ID in the name gives each session its own PDF in Reportes; running
                // the report again in the same session overwrites it.
                string fileOut = Server.MapPath("Reportes\\rptResumenPrevisional" + Session.SessionID + ".pdf");
                rptResumenPrevisional rpt = new rptResumenPrevisional();
                rpt.FileOut = fileOut;
                rpt.Ano = FiltroMesAno1.Ano;
                rpt.Mes = FiltroMesAno1.MesString;
                rpt.DataSourceEmpresa = dsEmpresa;
                rpt.DataSourceEmpresaGeneral = dsEmpresaGeneral;
                rpt.DataSource = ds;
                rpt.UserName = Usuario;
                rpt.CreateReport();
                // The preview page gets the same file as a relative path, matching the name
                // written above.
                Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptResumenPrevisional" + Session.SessionID + ".pdf");
            }
            catch (Exception ex)
            {
                // Every failure above, from data access, the closed-month check or report
                // creation, ends here with its message.
                msg.ShowMessage(ex.Message, "",true);
                return;
            }
        }

        private void OnChange(object sender, EventArgs e)
        {
            // The month is set before ReloadData, so the reload uses the new month together with
            // the year passed in.
            FiltroAdmin1.Mes = FiltroMesAno1.Mes;
            FiltroAdmin1.ReloadData(FiltroMesAno1.Ano);
        }

        private void btnVolver_Click(object sender, System.EventArgs e)
        {
            Municipalidad.Utils.CustomPrincipal p = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;
            string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
            // The home page path comes from the principal and is appended to the configured base
            // URI.
            Response.Redirect(URIBase + p.linkHomeSistema);
        }
    }
}
