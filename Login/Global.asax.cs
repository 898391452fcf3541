using System;
using System.Web;
using System.Threading;
using System.Web.Security;
using Municipalidad.Utils;
using Remuneraciones.DataSetFT;

namespace Login
{
	/// <summary>
	/// Eventos de la aplicación: arma el CustomPrincipal de cada pedido autenticado.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		#region Eventos

		/// <summary>
		/// Con los datos del ticket de formularios que escribe el ingreso
		/// (idSistema|idUsuario|Paterno|linkHome|idCodEmpresa|TipoUsuario|RutTrabajador)
		/// deja el CustomPrincipal como usuario del pedido, con el mes abierto para internet y su año.
		/// </summary>
		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{
			// Anonymous requests keep the default principal.
			if (HttpContext.Current.User == null || !HttpContext.Current.User.Identity.IsAuthenticated)
				return;

			FormsIdentity identidad = HttpContext.Current.User.Identity as FormsIdentity;
			// Only forms tickets that carry user data are turned into a CustomPrincipal.
			if (identidad == null || identidad.Ticket.UserData == "")
				return;

			// The fields are read by position, in the order Login.btnEntrar_Click writes them.
			// Fewer than seven fields throws IndexOutOfRangeException, and a non-numeric
			// idSistema, idUsuario or TipoUsuario throws FormatException.
			string[] roles = identidad.Ticket.UserData.Split('|');
			CustomPrincipal p = new CustomPrincipal(HttpContext.Current.User.Identity);
			p.idSistema = int.Parse(roles[0]);
			p.idUsuario = int.Parse(roles[1]);
			p.Usuario = roles[2];
			p.linkHomeSistema = roles[3];
			p.idEmpresa = roles[4];
			p.TipoUsuario = int.Parse(roles[5]);
			p.idTrabajador = roles[6];

			//obtener el último año activo y su último mes activo
			Remuneraciones.EventsController.Controller controller = Remuneraciones.EventsController.Controller.GetInstance();
			DSEmpresaGeneral dsEmpresaG = controller.GetEmpresaGeneral(p.idEmpresa, p.idSistema);
			// Ano is raised to the largest EmpresaGeneral year above its starting value. Mes is
			// then the last active month of that year.
			foreach (DSEmpresaGeneral.EmpresaGeneralRow rowEg in dsEmpresaG.EmpresaGeneral.Rows)
				if (p.Ano < rowEg.Ano)
					p.Ano = rowEg.Ano;
			p.Mes = controller.LastMonthActive(p.idEmpresa, p.Ano);

			HttpContext.Current.User = p;
			// Both are set so that code reading Thread.CurrentPrincipal sees the same principal as
			// HttpContext.User.
			Thread.CurrentPrincipal = p;
		}

		#endregion
	}
}
