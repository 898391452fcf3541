/*
 * Runs the sign-in page. Each load, postbacks included, ends any existing forms-authentication
 * session, sets the date separator of the UI culture and wires the change-password button to open
 * a popup. On submit, the company and worker numbers are checked against their check-digit boxes
 * through UtilsTools.ValidateRut. Projecto.VerifyPassword then loads the user row and compares
 * password hashes. A matching user gets an encrypted forms ticket cookie and a plain "Data"
 * cookie, both carrying the same pipe-joined string, and is redirected according to the user type.
 */
using System; 
using System.ComponentModel; 
using System.Web; 
using System.Web.SessionState; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data.SqlClient;
using Municipalidad.Utils;
using System.Security.Principal;
using System.Globalization;
using System.Threading; 

namespace Obmenia.Login
{
	using ControllerSeguridad = Seguridad.EventsController;
	using Seguridad = Seguridad.DataSetFT;

	/// <summary>
	/// Página de ingreso al sitio.
	/// </summary>
	public class Login : System.Web.UI.Page
	{ 
		protected System.Web.UI.WebControls.TextBox txtRutEmpresa;
		protected System.Web.UI.WebControls.TextBox txtRutTrabajador;
		protected System.Web.UI.WebControls.TextBox txtDVEmpresa;
		protected System.Web.UI.WebControls.TextBox txtDV;
		protected System.Web.UI.WebControls.LinkButton btnEntrar;
		protected AspNetMsgBox.MsgBox MsgBoxLogin;
		protected System.Web.UI.WebControls.TextBox txtDVTrabajador;
		protected System.Web.UI.WebControls.LinkButton btnCambiarPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		/// <summary>
		/// Size in pixels of the change-password popup, inserted into the client-side window.open
		/// feature string in Page_Load.
		/// </summary>
		int _heightWinOpen = 350;
		int _widthWinOpen  = 550;

		private void Page_Load(object sender, System.EventArgs e)
		{
			FormsAuthentication.SignOut();
			// The current culture may be read-only, so a clone is edited and assigned back; the
			// change applies only to this request's thread.
			CultureInfo cultura = (System.Globalization.CultureInfo) System.Threading.Thread.CurrentThread.CurrentUICulture.Clone();
			cultura.DateTimeFormat.DateSeparator ="/";
			Thread.CurrentThread.CurrentUICulture = cultura;

			btnCambiarPassword.Attributes.Add("onClick", "javascript:window.open('Seguridad/CambiarContrasenaUsuario.aspx', null, 'height=" + _heightWinOpen + ", width=" + _widthWinOpen + ", status=yes, toolbar=no, menubar=no, location=no');");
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
			this.btnEntrar.Click += new System.EventHandler(this.btnEntrar_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		/// <summary>
		/// Sucesos realizados cuando se da clic sobre el boton entrar.
		/// </summary>
		/// <param name="sender">El objeto sender.</param>
		/// <param name="e">El envento e.</param>
		private void btnEntrar_Click(object sender, System.EventArgs e)
		{
			try
			{
				// int.Parse throws on empty, non-numeric or out-of-range input, and the catch
				// below turns that into the same generic message. A mismatch in either pair also
				// stops the sign-in here.
				if(UtilsTools.ValidateRut(int.Parse(this.txtRutEmpresa.Text)) != this.txtDVEmpresa.Text || 
					UtilsTools.ValidateRut(int.Parse(this.txtRutTrabajador.Text)) != this.txtDVTrabajador.Text)
				{
					this.MsgBoxLogin.ShowMessage("Los datos de conexión no son válidos", "", false);
					return;
				}
			}
			catch
			{
				this.MsgBoxLogin.ShowMessage("Los datos de conexión no son válidos", "", false);
				return;
			}

			try
			{
				Seguridad.DSUsuarioByEmpresaAndTrabajador dsUsuario;

				// Only the company number is parsed; the worker number is passed on as text.
				if(global::Login.UILogin.Projecto.VerifyPassword(int.Parse(this.txtRutEmpresa.Text), this.txtRutTrabajador.Text, this.txtPassword.Text, out dsUsuario))
				{
					// VerifyPassword returns true only when a row was loaded, so Rows[0] exists
					// here.
					Seguridad.DSUsuarioByEmpresaAndTrabajador.UsuarioByEmpresaAndTrabajadorRow row = (Seguridad.DSUsuarioByEmpresaAndTrabajador.UsuarioByEmpresaAndTrabajadorRow) dsUsuario.Tables[0].Rows[0];
					// A user flagged for a first-login password change is sent to the catch below,
					// which shows this text.
					if (row.CambiarPasswordInicio)
						throw new System.Exception("Debe cambiar la contraseña antes de continuar");

					int idUsuario = row.idUsuarioWeb;
					int idSistema = row.idSistema;
					string linkhome = row.LinkHome;
					string idCodempresa = row.idCodEmpresa;
					int typeUsuario = row.TipoUsuario;
					
					// Seven fields in a fixed order: system id, web user id, Paterno, home link,
					// company code, user type and worker number, e.g.
					// "4|17|X|Home.aspx|01|3|12345678".
					string roles = idSistema.ToString() + "|" + idUsuario + "|" + row.Paterno + "|" + linkhome + "|" + idCodempresa + "|" + typeUsuario.ToString() + "|" + this.txtRutTrabajador.Text;
					// The ticket name is the worker number joined with the session id. The role
					// string travels as the ticket's user data.
					this.Response.Cookies.Add(global::Login.UILogin.Projecto.MakeCookie(roles , this.txtRutTrabajador.Text + Session.SessionID));
				
					HttpCookie myData = new HttpCookie("Data", roles);
					// Five minutes, the same as the ticket lifetime set in MakeCookie.
					myData.Expires = DateTime.Now.AddMinutes(5);
					this.Response.Cookies.Add(myData);

                    
					// Users of type UserAdmin (2) go to a fixed page, and all others go to the
					// row's LinkHome. Passing false skips Response.End, so no ThreadAbortException
					// reaches the catch.
					if(row.TipoUsuario==(int)global::Login.UILogin.Projecto.eTypeUsuario.UserAdmin)
						this.Response.Redirect("Remuneracion/SucursalAdmin.aspx", false);
					else
						this.Response.Redirect(linkhome, false);
				}
				else
					this.MsgBoxLogin.ShowMessage("Los datos de conexión no son válidos", "", false);
			}
			catch(Exception ex)
			{
				this.MsgBoxLogin.ShowMessage(ex.Message, "", true);
			}
		}

	}
}
