/*
 * Produces the payroll book for the signed-in user's company, as a PDF report or as an Excel
 * download. Page_Load reads the company, user and type from the CustomPrincipal, gives the company
 * id to the month/year filter, hides the admin filter for normal users, and hooks the month
 * filter's Change event to reload the admin filter. Both export handlers load the company row for
 * the chosen month and year and refuse to go on unless that month is closed and open for internet.
 * They then fetch the listing within the admin filter's ranges and render it. Any exception on
 * that path is shown in the message box.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using AspNetMsgBox;
using Remuneraciones.DataAccess;
using Solveza.Web.Controls;
using Municipalidad.Utils;
using System.Configuration;
using System.IO;
using Remuneraciones.Utils;

namespace DrateRix
{
	/// <summary>
	/// Summary description for LibroRemuneraciones.
	/// </summary>
	public class LibroRemuneraciones : System.Web.UI.Page
	{
		protected Solveza.Web.Controls.ButtonSolveza btnVolver;
		protected AspNetMsgBox.MsgBox msg;
		protected System.Web.UI.WebControls.DataGrid dg;
		protected FiltroAdmin FiltroAdmin1;
		protected FiltroMesAno FiltroMesAno1;

		/// <summary>
		/// Obtained from Controller.GetInstance on every load; every data call in the click
		/// handlers goes through it.
		/// </summary>
		private Controller _controller;

		/// <summary>
		/// Company id from the principal; passed to the month filter and to every data call, so it
		/// must be set in Page_Load before any click handler runs.
		/// </summary>
		private string _idEmpresa;
		private string Usuario;
		protected ButtonSolveza btnMostrar;
		protected Solveza.Web.Controls.ButtonSolveza btnMostrarExcel;
		protected System.Web.UI.WebControls.CheckBox chkEmpresarial;
		protected System.Web.UI.WebControls.CheckBox chkTimbrado;
		protected System.Web.UI.WebControls.CheckBox chkImprimeLogo;
		private int _mes;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, because the page object is rebuilt each
			// time, so the controller, the ids and the Change subscription are set up again on
			// each request.
			_controller = Controller.GetInstance();
			CustomPrincipal principal = HttpContext.Current.User as CustomPrincipal;
			// Without a CustomPrincipal the user is sent to Login.aspx under the configured
			// URIBase.
			if(principal == null) 
			{
				Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");
			}
			int idUsuario = principal.idUsuario;
			Usuario = principal.Usuario;
			int idSistema = principal.idSistema;
			_idEmpresa = principal.idEmpresa;
			FiltroMesAno1.idEmpresa = _idEmpresa;
			FiltroMesAno1.Change +=new EventHandler(OnChange);
			_mes = principal.Mes;
			// Normal users don't see the admin filter, but the handlers still read its range
			// values.
			if(principal.TipoUsuario == (int)Login.UILogin.Projecto.eTypeUsuario.UserNormal)
				FiltroAdmin1.Visible = false;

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
		/// Loads the company data for the selected month and year, checks the month, gets the
		/// filtered listing, writes the PDF to disk and redirects to the viewer page.
		/// </summary>
		private void btnMostrar_Click(object sender, System.EventArgs e)
		{
			DSLibroRemuneraciones ds = new DSLibroRemuneraciones();
			DSEmpresa dsEmp = new DSEmpresa();
			DSEmpresaGeneral dsEmpGral = new DSEmpresaGeneral();

			try
			{
				dsEmpGral = _controller.GetEmpresaGeneral (_idEmpresa, 2);
				dsEmp = _controller.GetEmpresa(_idEmpresa, FiltroMesAno1.Mes, FiltroMesAno1.Ano);
				DSEmpresa.EmpresaRow dr = null;
				// drGral is read here but not passed to the report; the report receives the whole
				// dsEmpGral instead.
				DSEmpresaGeneral.EmpresaGeneralRow drGral = (DSEmpresaGeneral.EmpresaGeneralRow)dsEmpGral.EmpresaGeneral.Rows[0];
				// An empty result means there is no company record for that month; the request
				// ends with that message.
				if(dsEmp.Empresa.Rows.Count > 0)
				{
					dr = (DSEmpresa.EmpresaRow)dsEmp.Empresa.Rows[0];
					// Both flags must be true; for example, a month that is closed but not yet
					// open for internet raises this exception and only its message is shown.
					if(!(dr.Cerrado && dr.isAbiertoInternet)) throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
				}
				else 
					throw new Exception("No se ha podido traer la información de la empresa para el mes");

				// A checked chkEmpresarial becomes -1 and an unchecked one becomes 1; each Ini/Fin
				// pair of FiltroAdmin1 bounds one filter range.
				ds = _controller.GetListadoLibroRemuneracion(_idEmpresa, FiltroMesAno1.Mes, FiltroAdmin1.idSucursalIni, FiltroAdmin1.idSucursalFin, FiltroAdmin1.TrabajadorIni, FiltroAdmin1.TrabajadorFin, FiltroAdmin1.UniNegocioIni, FiltroAdmin1.UniNegocioFin, chkEmpresarial.Checked == true ? -1 : 1, FiltroAdmin1.CentroCostoIni, FiltroAdmin1.CentroCostoFin, FiltroMesAno1.Ano);
				// The session id in the name gives each session its own PDF; a later request in
				// the same session overwrites it, and the redirect below builds the same relative
				// path for PreviewPDF.aspx.
				string archivoOut = Server.MapPath("Reportes\\rptLibroRemuneracion" + Session.SessionID + ".pdf");
				Reportes.rptLibroRemuneracion rpt = new Reportes.rptLibroRemuneracion();
				rpt.FileOut = archivoOut;
				rpt.Mes = FiltroMesAno1.MesString;
				rpt.Ano = FiltroMesAno1.Ano;
				rpt.DataSourceEmpresa = dsEmp;
				rpt.DataSourceEmpresaGeneral = dsEmpGral;
				rpt.DataSource = ds;
				rpt.UserName = Usuario;
				rpt.ImprimeLogo = chkImprimeLogo.Checked;
				MemoryStream ms = new MemoryStream();
				// dr is non-null here, because the case with no company row threw above.
				rpt.FotoLogo = dr.FotoLogo;
				rpt.CreateReport(chkTimbrado.Checked);
				Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptLibroRemuneracion" + Session.SessionID + ".pdf");

			}
			catch(Exception ex)
			{
				msg.ShowMessage(ex.Message, "", true);
			}

		}
		/// <summary>
		/// When the month or year changes, the admin filter is reloaded so that its choices match
		/// the new period.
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

		/// <summary>
		/// Uses the same month check and filters as the PDF path but the Excel listing;
		/// CreateExcelFile writes the LibroRemuneracion table to the response instead of to a file,
		/// so no redirect follows.
		/// </summary>
		private void btnMostrarExcel_Click(object sender, System.EventArgs e)
		{
			DSLibroRemuneracionesExcel ds = new DSLibroRemuneracionesExcel();
			DSEmpresa dsEmp = new DSEmpresa();
			DSEmpresaGeneral dsEmpGral = new DSEmpresaGeneral();
			DSEmpresa.EmpresaRow dr;
			try
			{
				dsEmpGral = _controller.GetEmpresaGeneral (_idEmpresa, 2);
				dsEmp = _controller.GetEmpresa(_idEmpresa, FiltroMesAno1.Mes, FiltroMesAno1.Ano);
				if(dsEmp.Empresa.Rows.Count > 0)
				{
					dr = (DSEmpresa.EmpresaRow)dsEmp.Empresa.Rows[0];
					if(!(dr.Cerrado && dr.isAbiertoInternet)) throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
				}
				else 
					throw new Exception("No se ha podido traer la información de la empresa para el mes");

				ds = _controller.GetListadoLibroRemuneracionExcel(_idEmpresa, FiltroMesAno1.Mes, FiltroAdmin1.idSucursalIni, FiltroAdmin1.idSucursalFin, FiltroAdmin1.TrabajadorIni, FiltroAdmin1.TrabajadorFin, FiltroAdmin1.UniNegocioIni, FiltroAdmin1.UniNegocioFin, chkEmpresarial.Checked == true ? -1 : 1, FiltroAdmin1.CentroCostoIni, FiltroAdmin1.CentroCostoFin, FiltroMesAno1.Ano);

				UtilsRem.CreateExcelFile(Response,ds.LibroRemuneracion);

			}
			catch(Exception ex)
			{
				msg.ShowMessage(ex.Message, "", true);
			}

		}
	}
}
