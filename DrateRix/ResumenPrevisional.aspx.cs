/*
 * Builds a PDF summary report for the workers chosen by the FiltroAdmin1 ranges and sends it
 * inline to the browser. Page_Load runs before btnMostrar_Click on each postback and sets
 * _controller, _idEmpresa and _mes from the current principal. The click handler uses those fields
 * to load three data sets and passes them to the report. The report writes to a temporary file,
 * which is read into memory, deleted, and sent as the whole response.
 */
namespace DrateRix
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Remuneraciones.DataSetFT;


	/// <summary>
	///		Summary description for ResumenPrevisional.
	/// </summary>
	public class ResumenPrevisional : System.Web.UI.Page
	{
		protected Solveza.Web.Controls.ButtonSolveza btnVolver;
		protected AspNetMsgBox.MsgBox msg;
		protected System.Web.UI.WebControls.DataGrid dg;
		protected FiltroAdmin FiltroAdmin1;

		#region WebForm Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load and Click handlers are
		/// subscribed before those events fire.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.btnMostrar.Click += new System.EventHandler(this.btnMostrar_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private Remuneraciones.EventsController.Controller _controller;
		private string _idEmpresa;
		protected Solveza.Web.Controls.ButtonSolveza btnMostrar;
		protected Solveza.Web.Controls.ButtonSolveza btnMostrarExcel;
		private int _mes;


		#region Eventos
		/// <summary>
		/// Runs on every request, including the postback that raises btnMostrar_Click, so the
		/// fields that handler reads are refreshed each time. Each cast throws InvalidCastException
		/// unless the current user is a CustomPrincipal.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			_controller = Remuneraciones.EventsController.Controller.GetInstance();
			//Devuleve el idusuario
			int idUsuario = int.Parse(((Municipalidad.Utils.CustomPrincipal)System.Web.HttpContext.Current.User).Identity.Name);
			//Devuelve el rol del usuario
			int idRol = ((Municipalidad.Utils.CustomPrincipal)HttpContext.Current.User).idUsuario;
			//Devuleve el idsistema
			int idSistema = ((Municipalidad.Utils.CustomPrincipal)System.Web.HttpContext.Current.User).idSistema;
			_idEmpresa = ((Municipalidad.Utils.CustomPrincipal)System.Web.HttpContext.Current.User).idEmpresa;
			_mes = ((Municipalidad.Utils.CustomPrincipal)System.Web.HttpContext.Current.User).Mes;
		}
		#endregion

		private void btnMostrar_Click(object sender, System.EventArgs e)
		{
			DSResumenPrevisional dsResumenPrevisional = new DSResumenPrevisional();
			DSEmpresa dsEmpresa = new DSEmpresa();
			DSEmpresaGeneral dsEmpresaGeneral = new DSEmpresaGeneral();

			dsResumenPrevisional=_controller.GetListadoResumenPrevisional(_idEmpresa, _mes, 
				FiltroAdmin1.TrabajadorIni,FiltroAdmin1.TrabajadorFin, FiltroAdmin1.UniNegocioIni, 
				FiltroAdmin1.UniNegocioFin, FiltroAdmin1.CargoIni, FiltroAdmin1.CargoFin, 1,
				FiltroAdmin1.CentroCostoIni,FiltroAdmin1.CentroCostoFin);
			dsEmpresaGeneral=_controller.GetEmpresaGeneral(_idEmpresa,2);
			dsEmpresa=_controller.GetEmpresa(_idEmpresa,_mes);

			// Indexing Rows[0] requires each lookup to return at least one row. An empty table
			// throws here, before any temporary file exists.
			DSEmpresa.EmpresaRow rowEmpresa = (DSEmpresa.EmpresaRow) dsEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow rowEmpresaGeneral = (DSEmpresaGeneral.EmpresaGeneralRow) dsEmpresaGeneral.EmpresaGeneral.Rows[0];

			// GetTempFileName creates an empty file on disk. The finally block deletes it even
			// when CreateReport or ReadAllBytes throws.
			string path=System.IO.Path.GetTempFileName();
			byte[] contenido;

			try
			{
				Reportes.rptResumenPrevisional rpt = new DrateRix.Reportes.rptResumenPrevisional();
				rpt.FileOut = path;
				rpt.DataSourceEmpresa = dsEmpresa;
				rpt.DataSourceEmpresaGeneral = dsEmpresaGeneral;
				rpt.DataSource = dsResumenPrevisional;
				rpt.CreateReport();

				contenido = System.IO.File.ReadAllBytes(path);
			}
			finally
			{
				if (System.IO.File.Exists(path))
					System.IO.File.Delete(path);
			}

			// Clear drops any page output already buffered, so the body holds only the PDF bytes.
			// End then stops the rest of the page lifecycle.
			Response.Clear();
			Response.ContentType = "application/pdf";
			Response.AddHeader("Content-Disposition", "inline; filename=rptResumenPrevisional.pdf");
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
			Response.BinaryWrite(contenido);
			Response.End();
		}
	}
}
