/*
 * Month and year dropdowns: the months 1 to 12 are named by UtilsRem, and the years are those the
 * Seguridad controller lists for idEmpresa under ExpertaGSH. The first load selects the
 * CustomPrincipal's month and year, so idEmpresa must be set before Load. A selection change in
 * either list raises Change with this control as sender.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Municipalidad.Utils;
using Remuneraciones.Utils;
using Seguridad.DataSetFT;

namespace DrateRix
{
	/// <summary>
	/// Filtro de mes y año de las remuneraciones de la empresa.
	/// </summary>
	public class FiltroMesAno : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList cboMes;
		protected System.Web.UI.WebControls.DropDownList cboAno;
		private string _idEmpresa;

		public event EventHandler Change;

		#region Propiedades
		public string idEmpresa
		{
			get { return _idEmpresa; }
			set { _idEmpresa = value; }
		}

		public int Mes
		{
			// Parses the selected value; an empty list gives an empty string and int.Parse throws
			// FormatException.
			get { return int.Parse(cboMes.SelectedValue); }
		}

		public int Ano
		{
			get { return int.Parse(cboAno.SelectedValue); }
		}

		public string MesString
		{
			get { return UtilsRem.GetMesName(Mes); }
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				CustomPrincipal principal = HttpContext.Current.User as CustomPrincipal;
				for (int i = 1; i <= 12; i++)
					cboMes.Items.Add(new ListItem(UtilsRem.GetMesName(i), i.ToString()));

				DSEmpresaAno ds = Seguridad.EventsController.Controller.GetInstance().GetEmpresasAno(_idEmpresa, Seguridad.EventsController.Controller.Sistemas.ExpertaGSH);
				foreach (DSEmpresaAno.EmpresaAnoRow dr in ds.EmpresaAno.Rows)
					cboAno.Items.Add(dr.Ano.ToString());

				// DropDownList throws if the principal's month or year is not among the items, for
				// example a year the company list lacks.
				cboMes.SelectedValue = principal.Mes.ToString();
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
			this.cboMes.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
			this.cboAno.SelectedIndexChanged += new System.EventHandler(this.cbo_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void cbo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Change != null) Change(this, e);
		}
	}
}
