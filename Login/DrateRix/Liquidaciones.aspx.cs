/*
 * Produces the pay slips for the signed-in user's company as a PDF. Page_Load takes the company id
 * from the CustomPrincipal, passes it to the month/year filter, hides the admin filter for normal
 * users and ties the month filter's Change event to a reload of the admin filter. The show handler
 * loads the company and general company data, requires the month to be closed and open for
 * internet, and fetches the slips within the admin filter's ranges. It then builds the footer
 * text, writes a per-session PDF and redirects to the preview page. Any exception along the way is
 * shown in the message box.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AspNetMsgBox;
using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT;
using System.Configuration;
using Solveza.Web.Controls;
using Municipalidad.Utils;
using System.IO;

namespace DrateRix
{
	/// <summary>
	/// Summary description for Liquidaciones.
	/// </summary>
	public class Liquidaciones : System.Web.UI.Page
	{
		protected Solveza.Web.Controls.ButtonSolveza btnVolver;
		protected AspNetMsgBox.MsgBox msg;
		protected System.Web.UI.WebControls.DataGrid dg;
		protected FiltroAdmin FiltroAdmin1;
		protected FiltroMesAno FiltroMesAno1;

		private Controller _controller;

		/// <summary>
		/// Company id from the principal, reset on every request and used by the filter and by
		/// every data call.
		/// </summary>
		private string _idEmpresa;
		protected Solveza.Web.Controls.ButtonSolveza btnMostrar;
		protected System.Web.UI.WebControls.CheckBox chkPieDeposito;
		protected System.Web.UI.WebControls.CheckBox chkImprimeLogo;
		protected System.Web.UI.WebControls.CheckBox chkFirma;
		protected System.Web.UI.WebControls.CheckBox chkTimbre;
		protected System.Web.UI.WebControls.CheckBox chkCargo;
		private int _mes;

		/// <summary>
		/// Runs on every request, because the page object is rebuilt each time, so the Change
		/// subscription has to be added again on each one.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			_controller = Controller.GetInstance();
			CustomPrincipal principal = HttpContext.Current.User as CustomPrincipal;
			// Without a CustomPrincipal the user is sent to Login.aspx under URIBase.
			if(principal == null) 
			{
				Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");
			}
			_idEmpresa = principal.idEmpresa;
			FiltroMesAno1.idEmpresa = _idEmpresa;
			FiltroMesAno1.Change += new EventHandler(OnChange);
			// Normal users don't see the admin filter, though its range values are still passed to
			// the listing call.
			if(principal.TipoUsuario == (int)Login.UILogin.Projecto.eTypeUsuario.UserNormal)
				FiltroAdmin1.Visible = false;
			_mes = principal.Mes;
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
		/// Validates the period and the data sets, then fills a rptLiquidacion from the listing and
		/// the checkbox options and redirects to its PDF.
		/// </summary>
		private void btnMostrar_Click(object sender, System.EventArgs e)
		{
			DSLiquidaciones ds = new DSLiquidaciones();
			DSEmpresa dsEmp = new DSEmpresa();
			DSEmpresaGeneral dsEmpGral = new DSEmpresaGeneral();

			try
			{
				dsEmpGral = _controller.GetEmpresaGeneral (_idEmpresa, 2);
				dsEmp = _controller.GetEmpresa(_idEmpresa, FiltroMesAno1.Mes, FiltroMesAno1.Ano);

				DSEmpresa.EmpresaRow drEmp = null;
				if(dsEmp.Empresa.Rows.Count > 0)
				{
					drEmp = (DSEmpresa.EmpresaRow)dsEmp.Empresa.Rows[0];
					// Both Cerrado and isAbiertoInternet must be true; if either is false, only
					// the message is shown.
					if(!(drEmp.Cerrado && drEmp.isAbiertoInternet)) throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
				}
				else 
					throw new Exception("No se ha podido traer la información de la empresa para el mes");

				DSEmpresaGeneral.EmpresaGeneralRow drGral = null;
				// The general data must have at least one row; otherwise the request ends with its
				// own message.
				if(dsEmpGral.EmpresaGeneral.Rows.Count > 0)
					drGral = (DSEmpresaGeneral.EmpresaGeneralRow)dsEmpGral.EmpresaGeneral.Rows[0];
				else 
					throw new Exception("No se ha podido traer la información General de la empresa para el mes");

				ds = _controller.GetListadoLiquidaciones(_idEmpresa, FiltroMesAno1.Mes, FiltroAdmin1.idSucursalIni, FiltroAdmin1.idSucursalFin, FiltroAdmin1.TrabajadorIni, FiltroAdmin1.TrabajadorFin, FiltroAdmin1.UniNegocioIni, FiltroAdmin1.UniNegocioFin, FiltroAdmin1.CentroCostoIni, FiltroAdmin1.CentroCostoFin, FiltroMesAno1.Ano);
				// An empty listing also stops here, so the report is never built without rows.
				if(ds.Tables[0].Rows.Count <= 0)
					throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
				#region "Textos de Pie de Liquidacion"
				string textoPie = "";
				textoPie = drEmp.TextoPieLiquidacion;
				// Every "@EMP" in the company's footer text becomes its RazonSocial; for example,
				// "Pagado por @EMP" becomes "Pagado por " followed by the company name.
				textoPie = textoPie.Replace("@EMP", drEmp.RazonSocial);
                if (chkPieDeposito.Checked)
                {
				    textoPie = drEmp.TextoPieLiquidacion;
				    textoPie = textoPie.Replace("@EMP", drEmp.RazonSocial);
                }
                
                #endregion
                string archivoOut = "";
				// Including the session id in the name keeps one PDF per session; the redirect
				// below points at the same relative path.
				archivoOut = Server.MapPath("Reportes\\rptLiquidacion" + Session.SessionID + ".pdf");
				Reportes.rptLiquidacion rpt = new Reportes.rptLiquidacion();
				rpt.Ano = FiltroMesAno1.Ano;
				rpt.Mes = FiltroMesAno1.MesString;
				// The deposit and cargo checkboxes are passed as report flags.
				rpt.IsDeposito = chkPieDeposito.Checked;
				rpt.IsCargo = chkCargo.Checked;
				rpt.TextoPie = textoPie;
				rpt.FileOut = archivoOut;
				rpt.DataSourceEmpresa = dsEmp;
				rpt.DataSourceEmpresaGeneral = dsEmpGral;
				rpt.DataSource = ds;
				rpt.ImprimeLogo = chkImprimeLogo.Checked;
				MemoryStream ms = new MemoryStream();
				// drEmp is non-null here, because the case with no company row threw earlier.
				rpt.FotoLogo = drEmp.FotoLogo;
				rpt.CreateReport();
				Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptLiquidacion" + Session.SessionID + ".pdf");
			}
			catch(Exception ex)
			{
				msg.ShowMessage(ex.Message, "", true);
			}
		}
		/// <summary>
		/// Reloads the admin filter for the newly selected month and year.
		/// </summary>
		private void OnChange(object sender, EventArgs e)
		{
			FiltroAdmin1.Mes = FiltroMesAno1.Mes;
			FiltroAdmin1.ReloadData(FiltroMesAno1.Ano);

		}

		/// <summary>
		/// Goes to the URIBase setting followed by the principal's linkHomeSistema.
		/// </summary>
		private void btnVolver_Click(object sender, System.EventArgs e)
		{
			CustomPrincipal principal = HttpContext.Current.User as CustomPrincipal;
			string url = ConfigurationSettings.AppSettings.Get("URIBase");
			Response.Redirect(url + principal.linkHomeSistema);		
		}
		private void btnMostrarExcel_Click(object sender, System.EventArgs e)
		{
		}
	}
}
