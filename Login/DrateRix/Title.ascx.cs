/*
 * Header user control that shows the company name and the user's full name, opens the
 * change-password popup, signs the user out, and builds the main menu from permission rows. On the
 * first request only, Page_Load reads the signed-in principal, loads company and user rows, and
 * chooses a permission set. Administrators get permissions for the branch stored in
 * Session["SucursalValue"], and other users get permissions for the user and system. CreateMenu
 * then turns those rows into a nested menu. Any exception during this setup stops the remaining
 * steps without a message.
 */
namespace DrateRix
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Configuration;
    using System.Web.Security;
    using AspNetMsgBox;
    using System.Data.SqlClient;
    using Solveza.Web.Controls;
    using Remuneraciones.EventsController;
    using Remuneraciones.DataSetFT;
    using Seguridad.EventsController;
    using Infragistics.WebUI.UltraWebNavigator;
    using Seguridad.DataSetFT;

    /// <summary>
    ///		Summary description for Title.
    /// </summary>
    public class Title : System.Web.UI.UserControl
    {
        protected UltraWebMenu mnuPrincipal;
        protected Label lblEmpresa;
        protected Label lblUsuario;
        protected LinkButton LinkButton1;
        protected LinkButton ibtnCambiarContrasena;
        /// <summary>
        /// Filled by Page_Load before CreateMenu runs; a value assigned through DataSource is
        /// replaced when Page_Load sets one.
        /// </summary>
        private DSPermisosByUsuarioAndSistema _dataSource;

        public DSPermisosByUsuarioAndSistema DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            if (!this.Page.IsPostBack)
            {
                try
                {
                    Seguridad.EventsController.Controller controller = Seguridad.EventsController.Controller.GetInstance();
                    Municipalidad.Utils.CustomPrincipal p = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;
                    int idUsuario = p.idUsuario;
                    int idSistema = p.idSistema;
                    string idEmpresa = p.idEmpresa;
                    int Mes = p.Mes;
                    int Ano = p.Ano;

                    string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
                    // The popup size comes from _heightWinOpen and _widthWinOpen; their
                    // initializers run at construction, so the URL gets height=280 and width=600.
                    ibtnCambiarContrasena.Attributes["onClick"] = "javascript:window.open('" + URIBase + "Seguridad/CambiarContrasenaUsuario.aspx?idUsuario=" + idUsuario.ToString() + "', null, 'height=" + _heightWinOpen.ToString() + ", width=" + _widthWinOpen.ToString() + ", status=yes, toolbar=no, menubar=no, location=no');";

                    Remuneraciones.EventsController.Controller remunController = Remuneraciones.EventsController.Controller.GetInstance();
                    DSEmpresa dsEmpresa = remunController.GetEmpresa(idEmpresa, Mes, Ano);
                    // Cast of the first row; an empty result throws and is swallowed by the catch
                    // below, leaving the labels unset.
                    string razonSocial = ((DSEmpresa.EmpresaRow)(dsEmpresa.Empresa.Rows[0])).RazonSocial;
                    DSUsuarioWeb.UsuarioWebRow rowUsuarioWeb = (DSUsuarioWeb.UsuarioWebRow)controller.GetUsuarioWeb(idUsuario).UsuarioWeb.Rows[0];
                    string usuario = rowUsuarioWeb.Nombre + " " + rowUsuarioWeb.Paterno + " " + rowUsuarioWeb.Materno;

                    lblEmpresa.Text = razonSocial;
                    lblUsuario.Text = usuario;

                    // Administrators get permissions for the branch stored in
                    // Session["SucursalValue"], which the branch-selection page fills; with no
                    // branch chosen, _dataSource stays null, CreateMenu throws, and the menu gets
                    // no items.
                    if (p.TipoUsuario == (int)DSUsuarioWeb.DSUsuarioRowRolEnum.Administrador)
                    {
                        if (Session["SucursalValue"] != null)
                            _dataSource = controller.GetPermisos(idSistema, idUsuario, Session["SucursalValue"].ToString());
                    }
                    else
                        _dataSource = controller.GetPermisos(idSistema, idUsuario);

                    this.CreateMenu();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Builds the menu in row order; for a row with Nivel other than 1, Find must locate an
        /// item for idNivelAnterior, so parents must be added before their children.
        /// </summary>
        private void CreateMenu()
        {
            // Starts at the root collection; it is switched to a parent's children for non-level-1
            // rows and is not reset afterwards.
            Infragistics.WebUI.UltraWebNavigator.Items items = this.mnuPrincipal.Items;
            Infragistics.WebUI.UltraWebNavigator.Item item;
            foreach (DSPermisosByUsuarioAndSistema.PermisosByUsuarioAndSistemaRow row in _dataSource.PermisosByUsuarioAndSistema.Rows)
            {
                if (row.Nivel != 1)
                    items = this.mnuPrincipal.Find(row.idNivelAnterior).Items;

                item = new Infragistics.WebUI.UltraWebNavigator.Item();
                item.Tag = row.idModuloWeb;
                item.Text = row.NombreDisplay;
                item.TargetUrl = row.Link;
                // Level-1 rows go into whichever collection items currently holds.
                items.Add(item);
            }
        }


        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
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
            this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private int _heightWinOpen = 280;
        private int _widthWinOpen = 600;
        private void LinkButton1_Click(object sender, System.EventArgs e)
        {
            // Removes the forms authentication ticket before redirecting, so the login page sees
            // an unauthenticated user.
            System.Web.Security.FormsAuthentication.SignOut();
            string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
            Response.Redirect(URIBase + "Login.aspx");
        }
    }
}
