/*
 * Creates or edits a web user of the Remuneraciones system together with the companies assigned to
 * them. The idUsuario query string picks the mode: 0 opens an empty form with password fields and
 * every available company, while any other id loads that user's row and splits companies into
 * available and assigned lists. The four move buttons shift ListItems between the two lists on
 * postbacks. btnGrabar_Click sends the assigned company ids with the form fields to AddUsuarioWeb
 * or SaveUsuarioWeb, and accepting the success message returns to the user list.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Municipalidad.Utils;
using AspNetMsgBox;
using Solveza.Web.Controls;
using Seguridad.DataSetFT;
using Seguridad.EventsController;

namespace Login.Seguridad
{
	/// <summary>
	///		Summary description for EditarUsuario.
	/// </summary>
	public class EditarUsuario : System.Web.UI.Page
	{
		private global::Seguridad.EventsController.Controller _controller;
		
		/// <summary>
		/// User id from the query string, kept in ViewState for the save postback; reading it
		/// before it is set throws.
		/// </summary>
		private int idUsuario 
		{
			get
			{
				return int.Parse(ViewState["idUsuario"].ToString());
			}
			set
			{
				ViewState["idUsuario"]=value;
			}
		}
		
		protected System.Web.UI.WebControls.TextBox txtRut;
		protected System.Web.UI.WebControls.TextBox txtNombre;
		protected System.Web.UI.WebControls.TextBox txtApellidoPaterno;
		protected System.Web.UI.WebControls.TextBox txtApellidoMaterno;
		protected AspNetMsgBox.MsgBox msg;
		protected Solveza.Web.Controls.ButtonSolveza btnGrabar;
		protected Solveza.Web.Controls.ButtonSolveza btnCancelar;
		protected System.Web.UI.WebControls.TextBox txtMail;
		protected System.Web.UI.WebControls.DropDownList cboTipo;
		protected System.Web.UI.WebControls.CheckBox chkHabilitada;
		protected System.Web.UI.WebControls.CheckBox chkCambiarAlIniciar;
		protected System.Web.UI.WebControls.TextBox txtDV;
		protected System.Web.UI.WebControls.ListBox lstEmpresasDisponible;
		protected System.Web.UI.WebControls.ListBox lstEmpresasAsignadas;
		protected System.Web.UI.WebControls.Button btnAddAll;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnRemoveAll;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.RegularExpressionValidator ValidatorRut;
		protected System.Web.UI.WebControls.TextBox txtContrasena;
		protected System.Web.UI.WebControls.TextBox txtConfirmar;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			_controller = global::Seguridad.EventsController.Controller.GetInstance();	
			
			// Writes the posted text into each box's value attribute, so the typed password and
			// confirmation are rendered again after postbacks such as those from the company move
			// buttons.
			txtContrasena.Attributes.Add("Value",this.txtContrasena.Text);
			txtConfirmar.Attributes.Add("Value",this.txtConfirmar.Text);

			if (!Page.IsPostBack)
			{
				// Parsed only on the first request; later postbacks read it back from ViewState.
				idUsuario = int.Parse(Request.QueryString["idUsuario"].ToString());
				if (Request.QueryString["idUsuario"]!=null)
					if (Request.QueryString["idUsuario"] == "0")
					{
						txtRut.Enabled = true;
						try 
						{
							txtContrasena.Enabled = true;
							txtConfirmar.Enabled = true;

							txtConfirmar.Attributes.Add("Value",this.txtContrasena.Text);

							DSEmpresas empresas = _controller.GetEmpresas((int)Controller.Sistemas.Remuneraciones,0,true);

							this.lstEmpresasDisponible.DataSource  = empresas;
							this.lstEmpresasDisponible.DataTextField = "Logo" ;
							this.lstEmpresasDisponible.DataValueField = "idCodEmpresa" ;
							lstEmpresasDisponible.DataBind();
						} 
						
						catch (SqlErrorException ex) 
						{
							msg.ShowMessage(ex.Message,"",true);
						} 
						
						catch (System.Exception ex) 
						{
							msg.ShowMessage(ex.Message,"",true);
						}
				}
				else 
				{
					try 
					{
						txtRut.Enabled = false;
						// An existing user's password is not edited here, so its required check is
						// turned off and the password boxes are disabled below.
						this.RequiredFieldValidator1.Enabled = false;
						DSUsuarioWeb ds = _controller.GetUsuarioWeb(int.Parse(Request.QueryString["idUsuario"]));
						if (ds.UsuarioWeb.Rows.Count == 0) 
						{
							msg.ShowMessage("El registro no existe.", "", true);
							// A missing user gets a message and is sent back to the user list.
							this.btnCancelar_Click(null, null);
						}
						else 
						{							
							DSUsuarioWeb.UsuarioWebRow rowUsuarioWeb = (DSUsuarioWeb.UsuarioWebRow)ds.Tables[0].Rows[0];
							
							this.txtContrasena.Enabled = false;
							this.txtConfirmar.Enabled = false;
							
							txtRut.Text = rowUsuarioWeb.Rut;
							txtDV.Text = rowUsuarioWeb.DV; 
							txtNombre.Text = rowUsuarioWeb.Nombre;
							txtApellidoPaterno.Text = rowUsuarioWeb.Paterno;
							txtApellidoMaterno.Text = rowUsuarioWeb.Materno;
							txtMail.Text = rowUsuarioWeb.Mail;
							chkHabilitada.Checked = rowUsuarioWeb.Habilitada;
							chkCambiarAlIniciar.Checked=rowUsuarioWeb.CambiarPasswordInicio;
							this.cboTipo.SelectedValue = rowUsuarioWeb.TipoUsuario.ToString();
							txtContrasena.Attributes.Add("Value",this.txtContrasena.Text);
							txtConfirmar.Attributes.Add("Value",this.txtConfirmar.Text);

							// The boolean picks which list GetEmpresas returns for this user: true
							// feeds the available list and false, below, the assigned list.
							DSEmpresas empresas = _controller.GetEmpresas((int)Controller.Sistemas.Remuneraciones,rowUsuarioWeb.idUsuarioWeb, true);
							lstEmpresasDisponible.DataSource = empresas;
							lstEmpresasDisponible.DataTextField="Logo";
							lstEmpresasDisponible.DataValueField="idCodEmpresa";
							lstEmpresasDisponible.DataBind();

							DSEmpresas empresasAsignadas = _controller.GetEmpresas((int)Controller.Sistemas.Remuneraciones,rowUsuarioWeb.idUsuarioWeb,false);
							lstEmpresasAsignadas.DataSource = empresasAsignadas;
							lstEmpresasAsignadas.DataTextField="Logo";
							lstEmpresasAsignadas.DataValueField="idCodEmpresa";
							lstEmpresasAsignadas.DataBind();
						}
					} 
					catch (SqlErrorException ex) 
					{
						msg.ShowMessage(ex.Message,"",true);
					} 
					catch (System.Exception ex) 
					{
						msg.ShowMessage(ex.Message,"",true);
					}
				}
			}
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
			this.txtRut.TextChanged += new System.EventHandler(this.txtRut_TextChanged);
			this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.msg.OkChoosed += new AspNetMsgBox.Choosed(this.msg_OkChoosed);
			this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Goes back to the user list under URIBase; Response.Redirect ends the current request.
		/// </summary>
		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
			Municipalidad.Utils.CustomPrincipal cp = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal; 
			
			string urlBase = System.Configuration.ConfigurationSettings.AppSettings.Get("URIBase");
			Response.Redirect(urlBase+"Seguridad/Usuario.aspx");
		}

		private void btnGrabar_Click(object sender, System.EventArgs e)
		{
			// Validators run first; then the three name fields must contain more than whitespace,
			// and only the first blank one is reported.
			if (!Page.IsValid)
				return;
			if (txtNombre.Text.Trim()=="") 
				msg.ShowMessage("El nombre no puede quedar en blanco, por favor revise e intente nuevamente","",false);
			else if (txtApellidoPaterno.Text.Trim()=="") 
				msg.ShowMessage("El Apellido Paterno no puede quedar en blanco, por favor revise e intente nuevamente","",false);
			else if (txtApellidoMaterno.Text.Trim()=="") 
				msg.ShowMessage("El Apellido Materno no puede quedar en blanco, por favor revise e intente nuevamente","",false);
			else
			{
				ArrayList empList = new ArrayList();

				// Only the assigned list is saved, and each item's Value is its idCodEmpresa.
				foreach(ListItem it in this.lstEmpresasAsignadas.Items)
					empList.Add(it.Value);
				
				// The query string, not ViewState, decides between creating and updating.
				if (Request.QueryString["idUsuario"]=="0") 
				{
					try 
					{
						// A new user gets a fresh salt and a hash of the typed password, both
						// passed to AddUsuarioWeb.
						String salt = global::Login.UILogin.Projecto.CreateSalt(5);

						String hashedContrasena = global::Login.UILogin.Projecto.CreatePasswordHash(this.txtContrasena.Text, salt);

						_controller.AddUsuarioWeb(this.txtRut.Text, this.txtDV.Text, this.txtNombre.Text, this.txtApellidoPaterno.Text, this.txtApellidoMaterno.Text, this.txtMail.Text, int.Parse(this.cboTipo.SelectedValue.ToString()), this.chkHabilitada.Checked, this.chkCambiarAlIniciar.Checked, hashedContrasena,salt,(int)Controller.Sistemas.Remuneraciones, empList );
					} 
					catch(SqlErrorException ex) 
					{
						msg.ShowMessage(ex.Message,"Error",false);
						return;
					} 
					catch (System.Exception ex) 
					{
						msg.ShowMessage(ex.Message,"Error",false);
						return;
					}
				} 
				else 
				{
					// The update sends no password and sits outside the try, so its exceptions are
					// not turned into messages here.
					_controller.SaveUsuarioWeb(idUsuario,this.txtRut.Text, this.txtDV.Text, this.txtNombre.Text, this.txtApellidoPaterno.Text, this.txtApellidoMaterno.Text, this.txtMail.Text, int.Parse(this.cboTipo.SelectedValue.ToString()), this.chkHabilitada.Checked, this.chkCambiarAlIniciar.Checked, empList );
				}
				
				msg.ShowMessage("El usuario ha sido grabado satisfactoriamente","OK",true);
			}
		}

		/// <summary>
		/// Moves every available ListItem into the assigned list and then empties the source list.
		/// </summary>
		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			lstEmpresasAsignadas.ClearSelection();
			foreach (ListItem li in lstEmpresasDisponible.Items)
				lstEmpresasAsignadas.Items.Add(li);
			lstEmpresasDisponible.Items.Clear();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (lstEmpresasDisponible.SelectedItem!=null) 
			{
				// Clearing the target's selection first makes the moved item, which stays
				// selected, the target's only selected item. target.SelectedItem is then exactly
				// that item, and Remove takes it out of the source.
				lstEmpresasAsignadas.ClearSelection();
				lstEmpresasAsignadas.Items.Add(lstEmpresasDisponible.SelectedItem);
				lstEmpresasDisponible.Items.Remove(lstEmpresasAsignadas.SelectedItem);
			}
		}
		
		private void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			lstEmpresasDisponible.ClearSelection();
			foreach (ListItem li in lstEmpresasAsignadas.Items)
				lstEmpresasDisponible.Items.Add(li);
			lstEmpresasAsignadas.Items.Clear();
		}
		
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lstEmpresasAsignadas.SelectedItem!=null) 
			{
				// Same move in the other direction, relying on the same cleared selection.
				lstEmpresasDisponible.ClearSelection();
				lstEmpresasDisponible.Items.Add(lstEmpresasAsignadas.SelectedItem);
				lstEmpresasAsignadas.Items.Remove(lstEmpresasDisponible.SelectedItem);
			}
		}

		private void txtRut_TextChanged(object sender, System.EventArgs e)
		{
			// Runs the Rut format check at once; only a valid Rut is parsed and gets the DV text
			// that UtilsTools.ValidateRut returns.
			ValidatorRut.Validate();
			if (ValidatorRut.IsValid) 
				txtDV.Text = UtilsTools.ValidateRut(int.Parse(txtRut.Text));
		}
		/// <summary>
		/// Handles the message box's OK choice by returning to the user list, so accepting the save
		/// message leaves the page.
		/// </summary>
		private void msg_OkChoosed(object sender, string key)
		{
			btnCancelar_Click(sender,new EventArgs());
		}
	}
}
