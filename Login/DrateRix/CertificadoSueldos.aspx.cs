/*
 * Lets a logged-in user pick a range of workers and months for a chosen year and produce salary
 * certificates, either as a PDF shown through a preview page or as an Excel download. Page_Load
 * reads the company, user, month and year from the CustomPrincipal. On the first request it fills
 * the worker range with the first and last workers of a browse, and on every request it locks a
 * normal user to their own worker id. Both output handlers require the company row for the session
 * month and selected year to be closed and open for internet before anything is produced. Errors
 * from any step are shown in the message box.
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
using Remuneraciones.Utils;
using Solveza.Web.Controls;
using DrateRix.Reportes;


namespace DrateRix
{
	/// <summary>
	/// Summary description for CertificadoSueldo.
	/// </summary>
	public class CertificadoSueldos : System.Web.UI.Page
	{
        protected ButtonSolveza btnVolver;
        protected AspNetMsgBox.MsgBox msg;
        protected DataGrid dg;
        /// <summary>
        /// Controller singleton, set at the start of every Page_Load, so the click handlers that
        /// run later in the same request can use it.
        /// </summary>
        private Controller _controller;
        private string _idEmpresa;
        /// <summary>
        /// User name from the principal, passed to the PDF report as UserName.
        /// </summary>
        private string Usuario;
        protected ButtonSolveza btnMostrar;
        protected ButtonSolveza btnMostrarExcel;
        /// <summary>
        /// Session month from the principal. It is used for the worker name lookups and for the
        /// company closing check, while the report year comes from FiltroAno1.
        /// </summary>
        private int _mes;
        protected DropDownList cboMesIni;
        protected DropDownList cboMesFin;
        protected TextBox txtTrabajadorInicial;
        protected TextBox txtTrabajadorFinal;
        /// <summary>
        /// Year selector. Its Ano is the year both output handlers use, and its idEmpresa is set on
        /// the first request.
        /// </summary>
        protected Login.Remuneracion.FiltroAno FiltroAno1;
        protected CheckBox chkImprimeLogo;
        protected CheckBox chkImprimeFirma;
        protected TextBox lblTrabajadorIni;
        protected TextBox lblTrabajadorFin;
        private int _ano;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            _controller = Controller.GetInstance();
            CustomPrincipal customPrincipal = HttpContext.Current.User as CustomPrincipal;
			// Response.Redirect with one argument ends the response, so the lines below do not run
			// for a request without a CustomPrincipal.
			if (customPrincipal == null)
				Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

            Usuario = customPrincipal.Usuario;
            this._mes = customPrincipal.Mes;
            this._ano = customPrincipal.Ano;
            
            _idEmpresa = customPrincipal.idEmpresa;
			if (!this.Page.IsPostBack)
			{
                // Default worker range: the first and last rows of this browse become the initial
                // and final worker. Rows[0] and Rows[Count - 1] are read directly, so the browse
                // must return at least one row.
                DSTrabajadorBrowse dStrabajadorBrowse = _controller.GetTrabajadorBrowse(this._idEmpresa, 0, "", "", 5, this._ano);

                DSTrabajador dSTrabajadorAUX;

                // The name is Nombre, Paterno and Materno joined by single spaces. When the lookup
                // for the session month finds no row, the label keeps its previous text.
                dSTrabajadorAUX = _controller.GetTrabajadorByRutDS(this._idEmpresa, (short)this._mes, ((DSTrabajadorBrowse.TrabajadorBrowseRow)dStrabajadorBrowse.TrabajadorBrowse.Rows[0]).Rutt, this._ano);
                if (dSTrabajadorAUX.Trabajador.Rows.Count > 0)
                    this.lblTrabajadorIni.Text = dSTrabajadorAUX.Trabajador.Rows[0]["Nombre"].ToString() + ' ' + dSTrabajadorAUX.Trabajador.Rows[0]["Paterno"].ToString() + ' ' + dSTrabajadorAUX.Trabajador.Rows[0]["Materno"].ToString();

                this.txtTrabajadorInicial.Text = ((DSTrabajadorBrowse.TrabajadorBrowseRow)(dStrabajadorBrowse.TrabajadorBrowse.Rows[0])).Rutt.ToString();

                dSTrabajadorAUX = _controller.GetTrabajadorByRutDS(this._idEmpresa, (short)this._mes, ((DSTrabajadorBrowse.TrabajadorBrowseRow)dStrabajadorBrowse.TrabajadorBrowse.Rows[dStrabajadorBrowse.TrabajadorBrowse.Rows.Count - 1]).Rutt, this._ano);
                if (dSTrabajadorAUX.Trabajador.Rows.Count > 0)
                    this.lblTrabajadorFin.Text = dSTrabajadorAUX.Trabajador.Rows[0]["Nombre"].ToString() + ' ' + dSTrabajadorAUX.Trabajador.Rows[0]["Paterno"].ToString() + ' ' + dSTrabajadorAUX.Trabajador.Rows[0]["Materno"].ToString();

                this.txtTrabajadorFinal.Text = ((DSTrabajadorBrowse.TrabajadorBrowseRow)(dStrabajadorBrowse.TrabajadorBrowse.Rows[dStrabajadorBrowse.TrabajadorBrowse.Rows.Count - 1])).Rutt.ToString();

                // Selects the last month in the list, so the default range ends at the final
                // month.
                this.cboMesFin.SelectedIndex = this.cboMesFin.Items.Count - 1;
                this.FiltroAno1.idEmpresa = this._idEmpresa;
            }
			// This also runs on postbacks, so a normal user's range is reset to their own id
			// before any click handler reads it. Both ends of the range are then that one worker.
			if (customPrincipal.TipoUsuario == (int)Login.UILogin.Projecto.eTypeUsuario.UserNormal)
			{
				this.txtTrabajadorInicial.Text = customPrincipal.idTrabajador;
				// int.Parse throws if idTrabajador is not numeric. Unlike the browse branch, a
				// worker that is not found clears the label to an empty string.
				DSTrabajador dSTrabajador = _controller.GetTrabajadorByRutDS(this._idEmpresa, (short)this._mes, int.Parse(customPrincipal.idTrabajador), this._ano);
				this.lblTrabajadorIni.Text = dSTrabajador.Trabajador.Rows.Count > 0 ? dSTrabajador.Trabajador.Rows[0]["Nombre"].ToString() + ' ' +
					dSTrabajador.Trabajador.Rows[0]["Paterno"].ToString() + ' ' + dSTrabajador.Trabajador.Rows[0]["Materno"].ToString() : "";
				this.txtTrabajadorFinal.Text = this.txtTrabajadorInicial.Text;
                this.lblTrabajadorFin.Text = this.lblTrabajadorIni.Text;
				this.txtTrabajadorInicial.Enabled = false;
				this.txtTrabajadorFinal.Enabled = false;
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
			this.btnMostrarExcel.Click += new System.EventHandler(this.btnMostrarExcel_Click);
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion

        /// <summary>
        /// Builds the PDF certificate. The company check runs before the certificate fetch, so a
        /// month that is not closed or not open for internet fails with its message and no report
        /// is built.
        /// </summary>
        private void btnMostrar_Click(object sender, System.EventArgs e)
        {
            DSEmpresa dSEmpresa = new DSEmpresa();
            DSEmpresaGeneral dSEmpresaGeneral = new DSEmpresaGeneral();
            try
            {
                dSEmpresaGeneral = this._controller.GetEmpresaGeneral(this._idEmpresa, 2);
                // Company data for the session month but for the year chosen in FiltroAno1. Its
                // first row supplies the closing flags and the logo.
                dSEmpresa = this._controller.GetEmpresa(this._idEmpresa, this._mes, this.FiltroAno1.Ano);
                DSEmpresa.EmpresaRow empresaRow = null;
                if (dSEmpresa.Empresa.Rows.Count > 0)
                {
                    empresaRow = (DSEmpresa.EmpresaRow)dSEmpresa.Empresa.Rows[0];
                    // Both flags must be true. For example, Cerrado true with isAbiertoInternet
                    // false still throws.
                    if ((!empresaRow.Cerrado) || (!empresaRow.isAbiertoInternet))
                        throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
                }
                else
                    throw new Exception("No se ha podido traer la información de la empresa para el mes");
                DSCertificadosSueldo certificados = new DSCertificadosSueldo();
                // int.Parse on the two worker boxes and the two month lists throws FormatException
                // for empty or non-numeric text, and the catch below turns that into a message.
                certificados = this._controller.GetCertificadoSueldo(this._idEmpresa, int.Parse(this.txtTrabajadorInicial.Text), int.Parse(this.txtTrabajadorFinal.Text),
                    int.Parse(this.cboMesIni.SelectedValue.ToString()), int.Parse(this.cboMesFin.SelectedValue.ToString()), this.FiltroAno1.Ano);

                // The file name embeds the session id, so each session writes its own PDF and a
                // later request in the same session overwrites it. The redirect below uses the
                // same relative name.
                string path = Server.MapPath("Reportes/rptCertificadoSueldo" + Session.SessionID + ".pdf");
                rptCertificadoSueldos cer = new rptCertificadoSueldos();
                cer.FileOut = path;
                cer.DataSourceEmpresa = dSEmpresa;
                cer.DataSourceEmpresaGeneral = dSEmpresaGeneral;
                cer.DataSource = certificados;
                cer.Ano = this.FiltroAno1.Ano;
                cer.UserName = this.Usuario;
                cer.ImprimeLogo = this.chkImprimeLogo.Checked;
                cer.ImprimeFirma = this.chkImprimeFirma.Checked;
                cer.FotoLogo = empresaRow.FotoLogo;

                // CreateReport runs after every property is set because it writes the file that
                // the preview page opens.
                cer.CreateReport();
                Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptCertificadoSueldo" + Session.SessionID + ".pdf");
            }
            catch (Exception ex)
            {
                // The exception text is appended directly after the fixed prefix.
                this.msg.ShowMessage("Error creando el certificado la información de la empresa" + ex.Message,"Error",false);
            }
        }

        /// <summary>
        /// Returns to the home link stored in the principal, resolved against the URIBase app
        /// setting.
        /// </summary>
        private void btnVolver_Click(object sender, System.EventArgs e)
        {
            CustomPrincipal customPrincipal = HttpContext.Current.User as CustomPrincipal;

            string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");

            Response.Redirect(URIBase + customPrincipal.linkHomeSistema);
        }

        /// <summary>
        /// Excel variant of the certificate. It fetches the certificates first and then runs the
        /// same company checks, so a month that fails them produces no file.
        /// </summary>
        private void btnMostrarExcel_Click(object sender, System.EventArgs e)
        {
            DSCertificadosSueldo dSCertificadosSueldo = new DSCertificadosSueldo();
            DSCertificadosSueldoExcel dSCertificadosSueldoExcel = new DSCertificadosSueldoExcel();
            DSEmpresa dSEmpresa = new DSEmpresa();
            DSEmpresaGeneral dSEmpresaGeneral = new DSEmpresaGeneral();


            try
            {
                dSCertificadosSueldo = this._controller.GetCertificadoSueldo(this._idEmpresa, int.Parse(this.txtTrabajadorInicial.Text), 
                    int.Parse(this.txtTrabajadorFinal.Text), 
                    int.Parse(this.cboMesIni.SelectedValue.ToString()), int.Parse(this.cboMesFin.SelectedValue.ToString()), this.FiltroAno1.Ano);
            
                dSEmpresaGeneral = this._controller.GetEmpresaGeneral(this._idEmpresa, 2);
                dSEmpresa = this._controller.GetEmpresa(this._idEmpresa, this._mes, this.FiltroAno1.Ano);
                DSEmpresa.EmpresaRow empresaRow = null;
                if (dSEmpresa.Empresa.Rows.Count > 0)
                {
                    empresaRow = (DSEmpresa.EmpresaRow)dSEmpresa.Empresa.Rows[0];
                    if ((!empresaRow.Cerrado) || (!empresaRow.isAbiertoInternet))
                        throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
                }
                else
                    throw new Exception("No se ha podido traer la información de la empresa para el mes");
                // The two exempt-income columns are dropped before copying because ItemArray
                // copies values by position. The remaining Certificados columns must line up in
                // order with the columns of DSCertificadosSueldoExcel.Certificados.
                dSCertificadosSueldo.Certificados.Columns.Remove("RentasExentas");
                dSCertificadosSueldo.Certificados.Columns.Remove("RentasExentasAct");
                foreach (DSCertificadosSueldo.CertificadosRow dr in dSCertificadosSueldo.Certificados.Rows)
                {
                    DSCertificadosSueldoExcel.CertificadosRow newRow = dSCertificadosSueldoExcel.Certificados.NewCertificadosRow();
                    newRow.ItemArray = dr.ItemArray;
                    dSCertificadosSueldoExcel.Certificados.AddCertificadosRow(newRow);
                }
                // Writes the copied table to the response as an Excel file through UtilsRem.
                UtilsRem.CreateExcelFile(Response, dSCertificadosSueldoExcel.Certificados);
            }
            catch (Exception ex)
            {
                this.msg.ShowMessage("Error creando el certificado la información de la empresa" + ex.Message,"Error",false);
            }
        }


    }
}
