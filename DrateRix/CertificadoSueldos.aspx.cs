/*
 * Salary certificate page that turns a worker range and a month range into a PDF and sends the
 * browser to it. Page_Load runs on every request and copies the company, month and year from the
 * signed-in principal into fields. The ASP.NET lifecycle runs Load before postback events, so
 * btnMostrar_Click can rely on those fields. The click handler validates the worker numbers, loads
 * the certificate, company and company-general data through the controller, and has
 * rptCertificadoSueldos write a per-session PDF. It then redirects to that file.
 */
namespace DrateRix
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Remuneraciones.EventsController;
    using System.Data.SqlClient;

	public class CertificadoSueldos : System.Web.UI.Page
	{
		protected Solveza.Web.Controls.ButtonSolveza btnVolver;
		protected AspNetMsgBox.MsgBox msg;
		protected System.Web.UI.WebControls.DataGrid dg;
			private  Remuneraciones.EventsController.Controller _controller;
        private String _idEmpresa;
        protected Solveza.Web.Controls.ButtonSolveza btnMostrar;
        protected Solveza.Web.Controls.ButtonSolveza btnMostrarExcel;
		private int _mes;

		private void Page_Load(object sender, System.EventArgs e)
		{

			// APERTURA USUARIO CON PERMISO USUARIO
			this._controller = Remuneraciones.EventsController.Controller.GetInstance();
			int _usuario;
			// Requires the user to be a CustomPrincipal; otherwise myUser is null and the next
			// line throws.
			Municipalidad.Utils.CustomPrincipal myUser=HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;
            _usuario    = int.Parse(myUser.Identity.Name);
            int _idUsuario = myUser.idUsuario;
            int _idSistema = myUser.idSistema;
            this._idEmpresa = myUser.idEmpresa;
            _mes = myUser.Mes;
            // The year comes from the user, not from the form; every certificate query uses it
            // together with the chosen months.
            _ano = myUser.Ano;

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
			this.btnMostrar.Click+=new EventHandler(btnMostrar_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	 
		#endregion
        int _ano;
        protected System.Web.UI.WebControls.DropDownList cboMesIni;
        protected System.Web.UI.WebControls.DropDownList cboMesFin;
        protected System.Web.UI.WebControls.TextBox txtTrabajadorInicial;
        protected System.Web.UI.WebControls.TextBox txtTrabajadorFinal;

        private void btnMostrar_Click(object sender, EventArgs e)
        {
            Remuneraciones.DataSetFT.DSCertificadosSueldo wDSCertificadosSueldo = new Remuneraciones.DataSetFT.DSCertificadosSueldo();
            Remuneraciones.DataSetFT.DSEmpresa wDSEmpresa = new Remuneraciones.DataSetFT.DSEmpresa();
            Remuneraciones.DataSetFT.DSEmpresaGeneral wDSEmpresaGeneral = new Remuneraciones.DataSetFT.DSEmpresaGeneral();
            int wTrabajadorInicial, wTrabajadorFinal;
            // Both boxes must hold integers. Because || short-circuits, a bad first value stops
            // the check before the second is parsed, and nothing is generated.
            if (!int.TryParse(this.txtTrabajadorInicial.Text, out wTrabajadorInicial) || !int.TryParse(this.txtTrabajadorFinal.Text, out wTrabajadorFinal))
            {
                this.msg.ShowMessage("Debe ingresar un numero de trabajador valido", "Error", false);
                return;
            }
            
            // int.Parse on the month dropdowns throws if a selected value is not numeric; the
            // range is passed as initial month, final month, then year.
            wDSCertificadosSueldo = _controller.GetCertificadoSueldo(_idEmpresa, wTrabajadorInicial, wTrabajadorFinal,
                                                                        int.Parse(this.cboMesIni.SelectedValue.ToString()), int.Parse(this.cboMesFin.SelectedValue.ToString()), this._ano);
            // The company-general data is requested with the fixed argument 2; the company data
            // uses the user's current month.
            wDSEmpresaGeneral = this._controller.GetEmpresaGeneral(this._idEmpresa,2);
            wDSEmpresa = this._controller.GetEmpresa(this._idEmpresa, this._mes);

            // Indexing row 0 requires each dataset to hold at least one row; an empty result
            // throws before any PDF is written.
            Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow wDRE = (Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow)wDSEmpresa.Empresa.Rows[0];
            Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow wDREG = (Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow)wDSEmpresaGeneral.EmpresaGeneral.Rows[0];

            
            
            // Putting the session ID in the name keeps different sessions apart; repeated requests
            // in one session overwrite the same file.
            String wOutputFile_CertificadoSueldos = Server.MapPath("Reportes\\rptCertificadoSueldo" + Session.SessionID + ".pdf");
            DrateRix.Reportes.rptCertificadoSueldos wCertificado = new DrateRix.Reportes.rptCertificadoSueldos();
            wCertificado.FileOut = wOutputFile_CertificadoSueldos;
            wCertificado.DataSourceEmpresa = wDSEmpresa;
            wCertificado.DataSourceEmpresaGeneral = wDSEmpresaGeneral;
            wCertificado.DataSource = wDSCertificadosSueldo;
            wCertificado.CreateReport();
            // The relative URL points to the file just mapped under Reportes; Response.Redirect
            // ends the current response.
            Response.Redirect("Reportes/rptCertificadoSueldo" + Session.SessionID + ".pdf");            

        }

	   
	}
}
