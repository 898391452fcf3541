/*
 * Page where a signed-in user picks one of their branches before entering the system. On the first
 * load it binds the branches returned for the user's company, user and system to a list. Entering
 * stores the chosen idSucursal in Session["SucursalValue"], which the header control uses to load
 * an administrator's permissions, and redirects to the home link with the same value in the query
 * string. The page also offers sign-out and a client-side change-password popup.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Web.Security;
using AspNetMsgBox;
using Seguridad.EventsController;
using Seguridad.DataSetFT;
using Solveza.Web.Controls;

namespace Login.Remuneracion
{
	/// <summary>
	/// Summary description for SucursalAdmin.
	/// </summary>
	public class SucursalAdmin : System.Web.UI.Page
    {
        protected MsgBox msg;
        protected System.Web.UI.WebControls.ListBox lstSucursal;
        protected System.Web.UI.HtmlControls.HtmlGenericControl P1;
        /// <summary>
        /// Fetched again on every load, before the click handlers use it.
        /// </summary>
        private Controller _controller;
        protected ButtonSolveza btnEntrar;
		protected System.Web.UI.WebControls.Label lblEmpresa;
		protected System.Web.UI.WebControls.Label lblUsuario;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.LinkButton ibtnCambiarContrasena;
        private string _idEmpresa;

        private void Page_Load(object sender, System.EventArgs e)
        {
            _controller = Controller.GetInstance();
            Municipalidad.Utils.CustomPrincipal p = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;

            // A missing or differently typed principal is redirected to the login page.
            if (p == null)
                Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

            int idUsuario = p.idUsuario;
            int idSistema = p.idSistema;
            string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
            // Opens the same 280 by 600 password popup as the header control; the size fields are
            // initialized at construction, before this runs.
            ibtnCambiarContrasena.Attributes["onClick"] = "javascript:window.open('" + URIBase + "Seguridad/CambiarContrasenaUsuario.aspx?idUsuario=" + idUsuario.ToString() + "', null, 'height=" + _heightWinOpen.ToString() + ", width=" + _widthWinOpen.ToString() + ", status=yes, toolbar=no, menubar=no, location=no');";

            _idEmpresa = p.idEmpresa;
            // Binding only on the first request keeps the user's selection on postback, because
            // view state repopulates the list.
            if (!this.Page.IsPostBack) 
            {
                lstSucursal.DataTextField = "Nombre";
                lstSucursal.DataValueField = "idSucursal";
                // Set before any items exist; ListControl keeps the index and applies it after
                // DataBind, so the first branch starts selected.
                lstSucursal.SelectedIndex = 0;
                lstSucursal.DataSource = _controller.GetUsuarioSucursal(_idEmpresa,idUsuario,idSistema);
                lstSucursal.DataBind();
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
            this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
            this.ibtnCambiarContrasena.Click += new System.EventHandler(this.ibtnCambiarContrasena_Click);
            this.btnEntrar.Click += new System.EventHandler(this.btnEntrar_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

        private void btnEntrar_Click(object sender, System.EventArgs e)
        {
            Municipalidad.Utils.CustomPrincipal p = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;
            // Either branch leaves the key holding the selected idSucursal as a string; assigning
            // through the indexer would also add the key.
            if (Session["SucursalValue"] == null)
                Session.Add("SucursalValue", lstSucursal.SelectedValue.ToString());
            else
                Session["SucursalValue"] = lstSucursal.SelectedValue.ToString();

            // The same branch also travels in the query string to the home page.
            Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase").ToString() + p.linkHomeSistema + "?idSucursal=" + lstSucursal.SelectedValue.ToString());
        }

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
            // Clears the forms authentication ticket so the login page sees an anonymous user.
            FormsAuthentication.SignOut();
            string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
            Response.Redirect(URIBase + "Login.aspx");
		}
        private int _heightWinOpen = 280;
        private int _widthWinOpen = 600;
        /// <summary>
        /// The popup opens from the client-side onClick set in Page_Load.
        /// </summary>
        private void ibtnCambiarContrasena_Click(object sender, EventArgs e)
        {
        }
 
    }
}
