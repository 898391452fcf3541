using System;
using Municipalidad.Utils;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Login.Remuneracion
{
	public class PreviewPDF : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing FileName parameter throws here.
			string wArchivo = System.IO.Path.GetFullPath(Server.MapPath(Request.QueryString["FileName"].ToString()));
			// Only files under the Reportes folder are served, and anything else gets an empty
			// response. The trailing separator stops sibling folders that merely start with
			// "Reportes" from matching.
			if (wArchivo.StartsWith(Server.MapPath("Reportes") + System.IO.Path.DirectorySeparatorChar))
				Remuneraciones.Utils.UtilsRem.CreateResponse(Response, wArchivo);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
