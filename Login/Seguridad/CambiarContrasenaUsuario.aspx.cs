/*
 * Changes a user's password once the old one is confirmed. Page_Load requires a CustomPrincipal,
 * reads the target user from the idUsuario query string and shows that user's Rut read-only;
 * without that parameter it stops early and the Rut box stays editable. ibnGuardar_Click checks
 * the old password through VerifyPassword against the Rut in the box, then stores a new salt and
 * hash through the controller.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Municipalidad.Utils;
using AspNetMsgBox;

namespace Login.Seguridad
{
	/// <summary>
	///		Summary description for CambiarContrasenaUsuario.
	/// </summary>
	public class CambiarContrasenaUsuario : System.Web.UI.Page
	{
		#region DesignerID
		
		private global::Seguridad.EventsController.Controller _controller;
		
		#endregion
		
		#region WebControls
		
		protected System.Web.UI.WebControls.RequiredFieldValidator valContrasena;
		protected System.Web.UI.WebControls.TextBox txtConfirmar;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqConfirmar;
		protected System.Web.UI.WebControls.CompareValidator valConfirmar;
		protected AspNetMsgBox.MsgBox msg;
		protected System.Web.UI.WebControls.ImageButton ibnGuardar;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.TextBox txtContrasenaNueva;
		protected System.Web.UI.WebControls.ImageButton ibnSalir;
		private string _idEmpresa;
		private string Usuario;
		
		#endregion
		
		#region Globals
		private int idUsuario;
		#endregion
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox txtUsuario;
		protected System.Web.UI.WebControls.TextBox txtAntigua;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		#region Eventos
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			Municipalidad.Utils.CustomPrincipal cp = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal; 
			// Response.Redirect ends the request, so the rest of Page_Load runs only for a
			// signed-in CustomPrincipal.
			if (cp == null)  
				Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase")+"Login.aspx");
			
			// Salir closes the browser window on the client without posting back.
			ibnSalir.Attributes["onClick"] = "javascript:window.close();";
			if (Request.QueryString["idUsuario"] == null || Request.QueryString["idUsuario"].ToString()==String.Empty)
				return;

			_controller = global::Seguridad.EventsController.Controller.GetInstance();
			global::Seguridad.DataSetFT.DSUsuarioWeb.UsuarioWebDataTable usuarios = _controller.GetUsuarioWeb(int.Parse(Request.QueryString["idUsuario"].ToString())).UsuarioWeb;
			// Shows the Rut from the first row for the requested id; VerifyPassword later looks
			// the user up by this text.
			this.txtUsuario.Text = ((global::Seguridad.DataSetFT.DSUsuarioWeb.UsuarioWebRow)usuarios.Rows[0]).Rut;
			this.txtUsuario.Enabled = false;
			if (cp != null)
			{
				idUsuario = cp.idUsuario;
				_idEmpresa = cp.idEmpresa;
				Usuario = cp.Usuario;
			}

			_controller = global::Seguridad.EventsController.Controller.GetInstance();
			if (!this.Page.IsPostBack) 
				idUsuario = int.Parse(Request.QueryString["idUsuario"].ToString());
		}
		
		#endregion
		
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
			this.ibnGuardar.Click += new System.Web.UI.ImageClickEventHandler(this.ibnGuardar_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ibnGuardar_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if (!this.Page.IsValid)
				return;
			global::Seguridad.DataSetFT.DSUsuarioWeb ds ;
			string usuario = this.txtUsuario.Text;
			// Nothing changes unless the old password matches; a Rut with no user also ends in the
			// else message.
			if (VerifyPassword(usuario,this.txtAntigua.Text,out ds))
			{
				if( txtContrasenaNueva.Text.Trim().Length == 0 ) 
					msg.ShowMessage(UILogin.Projecto.MessageNull("Contraseña"),"focusContrasena",true);
				else if( txtConfirmar.Text.Trim().Length==0 ) 
					msg.ShowMessage(UILogin.Projecto.MessageNull("Confirmar"),"focusConfirmar",true);
				else 
				{
					try
					{
						// Each change gets a fresh salt, which is stored with the hash because
						// VerifyPassword recomputes the hash from the stored salt.
						string salt = UILogin.Projecto.CreateSalt(5);

						string hashedContrasena = UILogin.Projecto.CreatePasswordHash(txtContrasenaNueva.Text, salt);
						_controller = global::Seguridad.EventsController.Controller.GetInstance();

						// The user id comes from the query string when present, otherwise from the
						// row VerifyPassword found for the Rut.
						if (Request.QueryString["idUsuario"] == null)
							_controller.UsuarioChangePassword(((global::Seguridad.DataSetFT.DSUsuarioWeb.UsuarioWebRow)ds.UsuarioWeb.Rows[0]).idUsuarioWeb,hashedContrasena,salt);
						else
							_controller.UsuarioChangePassword(int.Parse(Request.QueryString["idUsuario"]),hashedContrasena,salt);
					} 
					catch (Municipalidad.Utils.SqlErrorException exc) 
					{
						// Each failure shows its message and returns, so the success message
						// appears only after UsuarioChangePassword returns.
						msg.ShowMessage(exc.Message,"",true);
						return;
					} 
					catch (System.Exception exc) 
					{
						msg.ShowMessage(exc.Message,"",true);
						return;
					}
					msg.ShowMessage("La contrsaseña ha sido cambiada con éxito","",true);
				}
			}
			else
				msg.ShowMessage("La contrsaseña no es válida, reingresela e intente nuevamente","",true);
		}
	
		/// <summary>
		/// Looks the user up by Rut, appends the stored SaltHash to the given password, hashes it
		/// with FormsAuthentication's SHA1 option and compares case-sensitively with the stored
		/// Password, so the stored value must be in that same form. If no row is found it returns
		/// false, but ds is still set for the caller.
		/// </summary>
		private static bool VerifyPassword(string Usuario, string Contrasena, out global::Seguridad.DataSetFT.DSUsuarioWeb ds) 
		{
			global::Seguridad.EventsController.Controller controller = global::Seguridad.EventsController.Controller.GetInstance();
			ds = controller.LoadUsuarioByTrabajador(Usuario);
			if (ds.Tables[0].Rows.Count == 0) 
			{
				return false;
			}
			
			global::Seguridad.DataSetFT.DSUsuarioWeb.UsuarioWebRow user =(global::Seguridad.DataSetFT.DSUsuarioWeb.UsuarioWebRow)ds.Tables[0].Rows[0];
			string saltAndPwd = Contrasena + user.SaltHash;
			string hashedPassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(saltAndPwd, "SHA1"); ;
			return hashedPassword.Equals(user.Password);
		}
	}
}
