using System;
using Remuneraciones.EventsController;
using System.Configuration;
using Remuneraciones.DataSetFT;
using Municipalidad.Utils;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DrateRix
{
	/// <summary>
	/// Builds the pending-vacations PDF for the company's latest active year.
	/// </summary>
	public class ListadoVacacionesPendientes : System.Web.UI.Page
	{
		protected Solveza.Web.Controls.ButtonSolveza btnVolver;
		protected AspNetMsgBox.MsgBox msg;
		protected System.Web.UI.WebControls.DataGrid dg;
		protected FiltroAdmin FiltroAdmin1;
		
		private Remuneraciones.EventsController.Controller _controller;
		private string _idEmpresa;
		private string Usuario;
		protected Solveza.Web.Controls.ButtonSolveza btnMostrar;
		private int _mes;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Poner aquí el código de usuario para inicializar la página
			_controller = Controller.GetInstance();
			CustomPrincipal objUsuario = System.Web.HttpContext.Current.User as CustomPrincipal;
			if(objUsuario == null)Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

			int idUsuario = objUsuario.idUsuario;
			int idSistema = objUsuario.idSistema;
			_idEmpresa = objUsuario.idEmpresa;
			Usuario  = objUsuario.Usuario;
			// _mes is the session month. It is combined below with the latest active year to fetch
			// the company row.
			_mes = objUsuario.Mes;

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
			this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Errors are not caught here; they reach ASP.NET's error handling.
		/// </summary>
		private void btnMostrar_Click(object sender, System.EventArgs e)
		{
			DSListadoVacacionesPendientes dsListado = new DSListadoVacacionesPendientes();
			DSEmpresa dsEmpresa = new DSEmpresa();
			DSEmpresaGeneral dsEmpresaG = _controller.GetEmpresaGeneral(_idEmpresa,2);
			//obtener el último año activo
			int MaxAno = 0;
			// MaxAno is the highest Ano among the general rows, or 0 when there are none. The
			// listing below uses the last active month of that year.
			foreach(DSEmpresaGeneral.EmpresaGeneralRow rowEg in dsEmpresaG.EmpresaGeneral.Rows) if(MaxAno < rowEg.Ano) MaxAno = rowEg.Ano;
			//obtener el útlimo mes activo
			dsListado = _controller.GetListadoVacacionesPendientes(_idEmpresa, _controller.LastMonthActive(_idEmpresa, MaxAno),
				FiltroAdmin1.idSucursalIni, FiltroAdmin1.idSucursalFin, FiltroAdmin1.TrabajadorIni, FiltroAdmin1.TrabajadorFin,
				FiltroAdmin1.UniNegocioIni, FiltroAdmin1.UniNegocioFin, FiltroAdmin1.CentroCostoIni, FiltroAdmin1.CentroCostoFin,
				1, System.DateTime.Now, MaxAno);
			dsEmpresa = _controller.GetEmpresa(_idEmpresa, _mes, MaxAno);
			// Rows[0] requires a company row for _mes and MaxAno, and a general row on the next
			// line. An empty table throws.
			DSEmpresa.EmpresaRow rowE = (DSEmpresa.EmpresaRow) dsEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow rowEG = (DSEmpresaGeneral.EmpresaGeneralRow) dsEmpresaG.EmpresaGeneral.Rows[0];
			//populate report
			string RutaFisica = Server.MapPath("Reportes\\rptVacacionesPendientes" + this.Session.SessionID +".pdf");
			DrateRix.Reportes.rptListadoVacacionesPendientes rpt = new DrateRix.Reportes.rptListadoVacacionesPendientes();
			rpt.FileOut = RutaFisica;
			rpt.DataSourceEmpresa = dsEmpresa;
			rpt.DataSourceEmpresaGeneral = dsEmpresaG;
			rpt.DataSource = dsListado;
			rpt.UserName = Usuario;
			// The report receives the year that was actually queried, not the session year.
			rpt.CreateReport(MaxAno);
			// This name must match RutaFisica so the preview opens the file just written.
			Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptVacacionesPendientes" + this.Session.SessionID +".pdf");
		}

		private void btnVolver_Click(object sender, System.EventArgs e)
		{
			CustomPrincipal objUsuario = System.Web.HttpContext.Current.User as CustomPrincipal;
			string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
			Response.Redirect(URIBase + objUsuario.linkHomeSistema);
		}
	}
}
