/*
 * Lets the signed-in user send a free-text request by email to a configured address. Page_Load
 * fetches both controllers and reads the principal's user, worker and company IDs on each request.
 * The send handler rejects an empty subject or body. It then loads the user and company rows and
 * puts a header block with company name, company RUT, user name, user RUT and user email in front
 * of the typed body. The mail goes out through System.Web.Mail using the server, sender and
 * recipient from app settings. HttpException failures also show detail in lblError, and other
 * exceptions appear in the message box only.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Web.Mail;
using Solveza.Web.Controls;
using AspNetMsgBox;
using Seguridad.DataSetFT;
using Remuneraciones.DataSetFT;

namespace Login.Remuneracion
{
    /// <summary>
    /// Summary description for SolicitudPrevisional.
    /// </summary>
    public class SolicitudPrevisional : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox lblTrabajadorIni;
        protected MsgBox msg;
        protected ButtonSolveza btnMostrar;
        protected System.Web.UI.WebControls.TextBox txtAsunto;
        protected System.Web.UI.WebControls.TextBox txtCuerpo;
        protected ButtonSolveza btnVolver;
        /// <summary>
        /// The global:: prefix makes this the Seguridad root namespace, not the Login.Seguridad
        /// namespace.
        /// </summary>
        private global::Seguridad.EventsController.Controller _controller;
        private Remuneraciones.EventsController.Controller _controllerRemu;
        private string _idEmpresa;

        private string _idTrabajador;
        protected Label lblError;
        private int _idUsuario;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            _controller = global::Seguridad.EventsController.Controller.GetInstance();
            _controllerRemu = Remuneraciones.EventsController.Controller.GetInstance(); 

            Municipalidad.Utils.CustomPrincipal p = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;

            // A principal of another type, or none, is sent to the login page.
            if (p == null)
                Response.Redirect(ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

            _idUsuario = p.idUsuario;
            _idTrabajador = p.idTrabajador;
            _idEmpresa = p.idEmpresa;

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
            this.btnMostrar.Click += new System.EventHandler(btnMostrar_Click);
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion



        private void btnMostrar_Click(object sender, System.EventArgs e)
        {
            // Only an exactly empty string is rejected; a subject of spaces passes.
            if (txtAsunto.Text == "")
            {
                msg.ShowMessage("El asunto no puede quedar vacío", "Mail", false);
                return;
            }

            if (txtCuerpo.Text == "")
            {
                msg.ShowMessage("La descripción del Mail no puede quedar vacía", "Mail", false);
                return;
            }
            try
            {
                // First row of the user's web record; supplies the name, RUT, check digit and
                // email for the header.
                DSUsuarioWeb.UsuarioWebRow rowUsuarioWeb = (DSUsuarioWeb.UsuarioWebRow)_controller.GetUsuarioWeb(_idUsuario).UsuarioWeb.Rows[0];

                DSEmpresaGeneral.EmpresaGeneralRow rowEmpresaGeneral = (DSEmpresaGeneral.EmpresaGeneralRow)
                    _controllerRemu.GetEmpresaGeneral(_idEmpresa, 2).EmpresaGeneral.Rows[0];

                // Stays 0 when the stored Rut does not parse as an int, and the header then shows
                // "0".
                int rutUsuario =0;
                try
                {
                    rutUsuario = int.Parse(rowUsuarioWeb.Rut.ToString());
                }
                catch {}
                string txtAviso = "Nombre Empresa : " + rowEmpresaGeneral.Logo + System.Environment.NewLine;
                // The "##,0" format adds group separators from the current culture: for example,
                // 12345678 becomes "12,345,678" under en-US or "12.345.678" under es-CL, and the
                // check digit follows a dash.
                txtAviso = txtAviso + "R.U.T  Empresa : " + rowEmpresaGeneral.Rut.ToString("##,0") + "-" + rowEmpresaGeneral.Digito + System.Environment.NewLine;

                txtAviso = txtAviso + "Nombre Usuario : " + rowUsuarioWeb.Nombre + " " + rowUsuarioWeb.Paterno + " " + rowUsuarioWeb.Materno + System.Environment.NewLine;
                txtAviso = txtAviso + "R.U.T. Usuario : " + rutUsuario.ToString("##,0") + "-" + rowUsuarioWeb.DV + System.Environment.NewLine;
                txtAviso = txtAviso + "Mail Usuario   : " + rowUsuarioWeb.Mail + System.Environment.NewLine;

                // A blank line and a "Descripción" label follow, so the typed body that is
                // appended at send time starts on its own line.
                txtAviso = txtAviso + System.Environment.NewLine;
                txtAviso = txtAviso + "Descripción    : ";
                txtAviso = txtAviso + System.Environment.NewLine;

                string txtFrom = ConfigurationSettings.AppSettings.Get("MailFrom");
                string txtTo = ConfigurationSettings.AppSettings.Get("MailTo");
                string txtServer = ConfigurationSettings.AppSettings.Get("MailServer");
                // SmtpServer is a static property, so the value set here applies to later sends in
                // the same process.
                SmtpMail.SmtpServer = txtServer;
                // The subject is the user's text as typed; the body is the header block followed
                // by the typed description.
                SmtpMail.Send(txtFrom,txtTo,txtAsunto.Text,txtAviso + txtCuerpo.Text);
                msg.ShowMessage("El Mensaje ha sido enviado con éxito, nos contactaremos a la brevedad", "Mail",false);
            }
            catch (HttpException ex)
            {
                // Single quotes are removed from the text shown in the message box.
                msg.ShowMessage("Se ha generado el siguiente error: " + ex.Message.Replace("'",""), "Mail", false);
                lblError.Visible = true;
                // Shows the exception two levels down when both inner levels exist; otherwise it
                // shows the top-level message.
                lblError.Text = "* " + ((ex.InnerException != null && ex.InnerException.InnerException != null) ? ex.InnerException.InnerException.Message : ex.Message);
            }
            catch (Exception ex)
            {
                // Uses an empty string when there is no second inner level, so the message ends
                // with " -> ".
                string detalle = (ex.InnerException != null && ex.InnerException.InnerException != null) ? ex.InnerException.InnerException.Message : "";
                msg.ShowMessage("Se ha generado el siguiente error: " + ex.Message.Replace("'", "") + " -> " + detalle.Replace("'", ""), "Mail", false);
            }
        }

        private void btnVolver_Click(object sender, System.EventArgs e)
        {
            Municipalidad.Utils.CustomPrincipal p = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal;
            string URIBase = ConfigurationSettings.AppSettings.Get("URIBase");
            // Back returns to the home page built from the configured base URI and the principal's
            // link.
            Response.Redirect(URIBase + p.linkHomeSistema);
        }
    }
}
