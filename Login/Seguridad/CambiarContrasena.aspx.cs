/*
 * Popup page that sets a new password for the user whose ID is in the query string. On first load
 * the ID goes into view state, and Salir closes the window in the browser. Guardar requires the
 * validators to pass and both boxes to be non-blank. It then creates a salt, hashes the entered
 * password with it, and stores both through the controller. Failures show the exception text, and
 * the success message appears only when nothing threw.
 */
using System;
using Seguridad;
using Seguridad.EventsController;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Municipalidad.Utils;

namespace Login.Seguridad
{
public class CambiarContrasena : System.Web.UI.Page
{
	protected System.Web.UI.WebControls.TextBox txtContrasena;
	protected System.Web.UI.WebControls.RequiredFieldValidator valContrasena;
	protected System.Web.UI.WebControls.TextBox txtConfirmar;
	protected System.Web.UI.WebControls.RequiredFieldValidator reqConfirmar;
	protected System.Web.UI.WebControls.CompareValidator valConfirmar;
	protected AspNetMsgBox.MsgBox msg;
	protected System.Web.UI.WebControls.ImageButton ibnGuardar;
	protected System.Web.UI.WebControls.ImageButton ibnSalir;
	/// <summary>
	/// Backed by view state; reading it before the first-load assignment throws, because the stored
	/// value is null.
	/// </summary>
	private int idUsuario{get{return int.Parse(this.ViewState["idUsuario"].ToString());}set{this.ViewState["idUsuario"] = value;}}
	private Controller _controller;
	private void Page_Load(object sender, System.EventArgs e)
	{
		// Put user code to initialize the page here
		_controller = Controller.GetInstance();
		// Salir closes the popup in the browser without a postback.
		ibnSalir.Attributes["onClick"] = "javascript:window.close();";

        if (!this.Page.IsPostBack)
            idUsuario = int.Parse(Request.QueryString["idUsuario"].ToString());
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
            this.ibnGuardar.Click += new System.Web.UI.ImageClickEventHandler(this.ibnGuardar_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion



		private void ibnGuardar_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// IsValid reflects the required-field and compare validators, so mismatched entries
			// stop here.
			if (!this.Page.IsValid)
				return;
			// Trim makes a whitespace-only entry count as empty.
			if(txtContrasena.Text.Trim().Length==0)
			{
                msg.ShowMessage(global::Login.UILogin.Projecto.MessageNull("Contraseña"), "focusContrasena", true);
				return;
			}
            if (txtConfirmar.Text.Trim().Length == 0)
            {
                msg.ShowMessage(global::Login.UILogin.Projecto.MessageNull("Confirmar"), "focusConfirmar", true);
                return;
            }
			
			try
			{
				// Salt and hash come from the project helpers; the hash uses the text as typed,
				// untrimmed, and both values are stored together.
				string Salt = global::Login.UILogin.Projecto.CreateSalt(5);
				string HashedPass = global::Login.UILogin.Projecto.CreatePasswordHash(txtContrasena.Text, Salt);
				// The user ID is read again from the query string rather than from the view-state
				// property; the form posts back to the same URL, so the query string is still
				// there.
				_controller.UsuarioChangePassword(int.Parse(Request.QueryString["idUsuario"]),HashedPass,Salt);
			}
			catch(Municipalidad.Utils.SqlErrorException ex)
			{
				msg.ShowMessage(ex.Message, "", true);
                return;
			}
			catch(Exception ex)
			{
				msg.ShowMessage(ex.Message, "", true);
                return; 
			}
            // Reached only when no exception occurred, because both catch blocks return.
            msg.ShowMessage("La contrsaseña ha sido cambiada con éxito", "", true);
		}
	}
}
