/*
 * Builds a vacation provision listing for the signed-in user's company. The listing is either a
 * PDF shown through PreviewPDF.aspx or a spreadsheet written to the response. Page_Load copies the
 * company, user name and session month from the CustomPrincipal into fields that both button
 * handlers read, so it must run before them. Each handler takes the latest year among the
 * company's general rows and asks the controller for the listing, filtered by the FiltroAdmin1
 * ranges and the chosen date. It then either feeds a report object or copies the rows into an
 * export table.
 */
using System;
using Remuneraciones.EventsController;
using System.Configuration;
using Remuneraciones.DataSetFT;
using System.Web;
using Municipalidad.Utils;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DrateRix
{
	public class ListadoProvisionVacaciones : System.Web.UI.Page
	{
		protected Solveza.Web.Controls.ButtonSolveza btnVolver;
		protected AspNetMsgBox.MsgBox msg;
		protected FiltroAdmin FiltroAdmin1;
		private Remuneraciones.EventsController.Controller _controller;
		private string _idEmpresa;
		private string Usuario;
		protected Solveza.Web.Controls.ButtonSolveza btnMostrar;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser dtpFecha;
		private int _mes;
		protected Solveza.Web.Controls.ButtonSolveza btnMostrarExcel;
		protected System.Web.UI.WebControls.DataGrid dg;

		private int _ano;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Poner aquí el código de usuario para inicializar la página
			_controller = Controller.GetInstance();
			// The principal must be a CustomPrincipal; when it is not, Response.Redirect sends the
			// browser to the login page and ends the request, so the assignments below only run
			// with a non-null user.
			CustomPrincipal objUsuario = System.Web.HttpContext.Current.User as CustomPrincipal;
			if(objUsuario == null)Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

			int idUsuario = objUsuario.idUsuario;
			int idSistema = objUsuario.idSistema;
			_idEmpresa = objUsuario.idEmpresa;
			Usuario  = objUsuario.Usuario;
			_mes = objUsuario.Mes;
			_ano = objUsuario.Ano;

			if (!Page.IsPostBack)
				dtpFecha.Value = System.DateTime.Now;

			if (objUsuario.TipoUsuario == (int)Login.UILogin.Projecto.eTypeUsuario.UserNormal)
				FiltroAdmin1.Visible = false;
		}

		#region Código generado por el Diseñador de Web Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: esta llamada es exigida por el Diseñador de Web Forms ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnMostrar.Click += new System.EventHandler(this.btnMostrar_Click);
			this.btnMostrarExcel.Click += new System.EventHandler(this.btnMostrarExcel_Click);
			this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnMostrar_Click(object sender, System.EventArgs e)
		{
			DSListadoProvisionVacaciones dsListado = new DSListadoProvisionVacaciones();
			DSEmpresa dsEmpresa = new DSEmpresa();
			DSEmpresaGeneral dsEmpresaG = new DSEmpresaGeneral();
			try
			{
				dsEmpresaG = _controller.GetEmpresaGeneral(_idEmpresa,2);
				//obtener el último año activo
				int MaxAno = 0;
				// Keeps the largest Ano among the company's general rows; rows with Ano 3, 7 and 5
				// give 7, and with no rows MaxAno stays 0. That year drives both the listing query
				// and the company header.
				foreach(DSEmpresaGeneral.EmpresaGeneralRow rowEg in dsEmpresaG.EmpresaGeneral.Rows) if(MaxAno < rowEg.Ano) MaxAno = rowEg.Ano;
				//obtener el útlimo mes activo
				dsListado = _controller.GetListadoProvisionVacaciones(_idEmpresa, _controller.LastMonthActive(_idEmpresa, MaxAno),
					FiltroAdmin1.idSucursalIni, FiltroAdmin1.idSucursalFin, FiltroAdmin1.TrabajadorIni, FiltroAdmin1.TrabajadorFin,
					FiltroAdmin1.UniNegocioIni, FiltroAdmin1.UniNegocioFin, FiltroAdmin1.CentroCostoIni, FiltroAdmin1.CentroCostoFin,
					1, System.DateTime.Now, System.DateTime.Parse(dtpFecha.Value.ToString()), MaxAno);
				// The company header is fetched with the session month and the latest year, not
				// with the month that LastMonthActive supplied to the listing.
				dsEmpresa = _controller.GetEmpresa(_idEmpresa, _mes, MaxAno);
				// The file name carries the session ID so that concurrent sessions write separate
				// PDFs in the Reportes folder; the redirect below must build the same name for
				// PreviewPDF.aspx to find the file.
				string RutaFisica = Server.MapPath("Reportes\\rptProvisionVacaciones" + this.Session.SessionID +".pdf");
				//populate report
				DrateRix.Reportes.rptListadoProvisionVacaciones rpt = new DrateRix.Reportes.rptListadoProvisionVacaciones();
				rpt.FileOut = RutaFisica;
				rpt.DataSourceEmpresa = dsEmpresa;
				rpt.DataSourceEmpresaGeneral = dsEmpresaG;
				rpt.DataSource = dsListado;
				
				rpt.UserName = Usuario;
				rpt.CreateReport(dtpFecha.Text);
				Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptProvisionVacaciones" + this.Session.SessionID +".pdf");
			}
			catch(Exception ex)
			{
				// Any failure while fetching data or building the report, including a date chooser
				// value that DateTime.Parse rejects, is shown in the message box and the user
				// stays on this page.
				msg.ShowMessage("Error : " + ex.Message,"",false);
			}			
		}

		private void btnVolver_Click(object sender, System.EventArgs e)
		{
			CustomPrincipal objUsuario = System.Web.HttpContext.Current.User as CustomPrincipal;
			string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
			Response.Redirect(URIBase + objUsuario.linkHomeSistema);
		}

		/// <summary>
		/// Runs the same listing query as btnMostrar_Click but has no try/catch, so a controller or
		/// parse failure propagates out of the handler.
		/// </summary>
		private void btnMostrarExcel_Click(object sender, System.EventArgs e)
		{
			DSListadoProvisionVacaciones dsListado = new DSListadoProvisionVacaciones();
			DSListadoProvisionVacacionesExcel dsListadoExcel = new DSListadoProvisionVacacionesExcel();
			DSEmpresa dsEmpresa = new DSEmpresa();
			DSEmpresaGeneral dsEmpresaG = new DSEmpresaGeneral();
			dsEmpresaG = _controller.GetEmpresaGeneral(_idEmpresa,2);
			//obtener el último año activo
			int MaxAno = 0;
			foreach(DSEmpresaGeneral.EmpresaGeneralRow rowEg in dsEmpresaG.EmpresaGeneral.Rows) if(MaxAno < rowEg.Ano) MaxAno = rowEg.Ano;
			//obtener el útlimo mes activo
			dsListado = _controller.GetListadoProvisionVacaciones(_idEmpresa, _controller.LastMonthActive(_idEmpresa, MaxAno),
				FiltroAdmin1.idSucursalIni, FiltroAdmin1.idSucursalFin, FiltroAdmin1.TrabajadorIni, FiltroAdmin1.TrabajadorFin,
				FiltroAdmin1.UniNegocioIni, FiltroAdmin1.UniNegocioFin, FiltroAdmin1.CentroCostoIni, FiltroAdmin1.CentroCostoFin,
				1, System.DateTime.Now, System.DateTime.Parse(dtpFecha.Value.ToString()), MaxAno);
			foreach(DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow row in dsListado.ListadoProvisionVacaciones.Rows)
			{
				DSListadoProvisionVacacionesExcel.ListadoProvisionVacacionesRow rowF = dsListadoExcel.ListadoProvisionVacaciones.NewListadoProvisionVacacionesRow();
				// Copies column values by position into the export table's row, which depends on
				// both typed tables having the same columns in the same order.
				rowF.ItemArray = row.ItemArray;
				dsListadoExcel.ListadoProvisionVacaciones.AddListadoProvisionVacacionesRow(rowF);
			}
			Remuneraciones.Utils.UtilsRem.CreateExcelFile(Response, dsListadoExcel.ListadoProvisionVacaciones);
		}
	}
}
