/*
 * Fills a year dropdown on the first load with the years the Seguridad controller lists for
 * idEmpresa under ExpertaGSH, then selects the CustomPrincipal's year; idEmpresa must be set
 * before Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Municipalidad.Utils;
using Seguridad.DataSetFT;

namespace Login.Remuneracion
{
	/// <summary>
	/// Filtro del año de las remuneraciones de la empresa.
	/// </summary>
	public class FiltroAno : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList cboAno;
		private string _idEmpresa;

		#region Propiedades
		public string idEmpresa
		{
			get { return _idEmpresa; }
			set { _idEmpresa = value; }
		}

		public int Ano
		{
			// An empty list gives an empty SelectedValue, and int.Parse throws FormatException.
			get { return int.Parse(cboAno.SelectedValue); }
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				CustomPrincipal principal = HttpContext.Current.User as CustomPrincipal;
				DSEmpresaAno ds = global::Seguridad.EventsController.Controller.GetInstance().GetEmpresasAno(_idEmpresa, global::Seguridad.EventsController.Controller.Sistemas.ExpertaGSH);
				foreach (DSEmpresaAno.EmpresaAnoRow dr in ds.EmpresaAno.Rows)
					cboAno.Items.Add(dr.Ano.ToString());

				// If the principal's year is not in the list, setting SelectedValue throws.
				cboAno.SelectedValue = principal.Ano.ToString();
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
