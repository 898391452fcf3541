/*
 * Lets a user pick a range of workers, haberes and months in a chosen year and produces an annual
 * haber listing, grouped per month or per worker, as a PDF or a spreadsheet. Page_Load copies the
 * company, session month and year, user type and worker id from the CustomPrincipal into fields.
 * On first load it fills the defaults through ReloadData, and on every request it builds the
 * search popup scripts from the first and last branch. Normal users get their own worker id fixed
 * at both ends of the range. Both output handlers refuse to run unless the company row for the
 * chosen year is closed and open for internet.
 */
using System;
using Municipalidad.Utils;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using Remuneraciones.Utils;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Login.Remuneracion
{
    public class ListadoAnualHaberes : System.Web.UI.Page
    {
        /// <summary>
        /// Width in pixels of the worker search popups opened by the two find buttons.
        /// </summary>
        private const short _widthWinOpen = 770;

        protected System.Web.UI.WebControls.DropDownList cboMesIni;
        protected System.Web.UI.WebControls.DropDownList cboMesFin;
        protected AspNetMsgBox.MsgBox msg;
        protected Solveza.Web.Controls.ButtonSolveza btnMostrar;
        protected Solveza.Web.Controls.ButtonSolveza btnMostrarExcel;
        protected Solveza.Web.Controls.ButtonSolveza btnVolver;
        protected System.Web.UI.WebControls.ImageButton btnFindTrabajadorIni;
        protected System.Web.UI.WebControls.TextBox txtTrabajadorIni;
        protected System.Web.UI.WebControls.ImageButton btnFindTrabajadorFin;
        protected System.Web.UI.WebControls.TextBox txtTrabajadorFin;
        protected System.Web.UI.WebControls.DropDownList cboHaberIni;
        protected System.Web.UI.WebControls.DropDownList cboHaberFin;
        protected System.Web.UI.WebControls.DataGrid dg;
        private Remuneraciones.EventsController.Controller _controller;
        protected FiltroAno FiltroAno1;
        private string _idEmpresa;
        private string Usuario;
        private int _mes;
        private int _ano;
        protected System.Web.UI.WebControls.TextBox lblTrabajadorIni;
        protected System.Web.UI.WebControls.TextBox lblTrabajadorFin;
        protected System.Web.UI.WebControls.DropDownList cboTipo;

        private void Page_Load(object sender, System.EventArgs e)
        {
            _controller = Controller.GetInstance();
            CustomPrincipal objUsuario = System.Web.HttpContext.Current.User as CustomPrincipal;
            if (objUsuario == null) Response.Redirect(System.Configuration.ConfigurationSettings.AppSettings.Get("URIBase") + "Login.aspx");

            _idEmpresa = objUsuario.idEmpresa;
            Usuario = objUsuario.Usuario;
            _mes = objUsuario.Mes;
            _ano = objUsuario.Ano;
            // These two fields are set before ReloadData is called below, because ReloadData reads
            // them to decide whether to lock the worker range.
            _TipoUsuario = objUsuario.TipoUsuario;
            _idTrabajador = objUsuario.idTrabajador;
            FiltroAno1.idEmpresa = _idEmpresa;

            // Branches are fetched on every request, not only the first, because the popup scripts
            // further down are rebuilt each time from the first and last branch row; an empty
            // result makes Rows[0] throw.
            DSSucursal dsSucursal = _controller.GetSucursalBrowse(_idEmpresa, _mes, _ano);

            if (!Page.IsPostBack)
            {
                // Month indexes are zero-based, so session month 3 selects the third entry; the
                // start month combo keeps its default.
                cboMesFin.SelectedIndex = _mes - 1;
                ReloadData(_ano);
            }

            //Si es empleado,se bloquean los campos para que no cambie
            if (objUsuario.TipoUsuario == (int)UILogin.Projecto.eTypeUsuario.UserNormal)
            {
                txtTrabajadorIni.Enabled = false;
                // Copies the start worker into the end fields so the range covers only that
                // worker. On first load ReloadData has already put the user's own id into
                // txtTrabajadorIni.
                txtTrabajadorFin.Text = txtTrabajadorIni.Text;
                lblTrabajadorFin.Text = lblTrabajadorIni.Text;
                txtTrabajadorFin.Enabled = false;
                btnFindTrabajadorIni.Visible = false;
                btnFindTrabajadorFin.Visible = false;
            }

            //Trabajador
            btnFindTrabajadorIni.Attributes["onClick"] = "javascript:window.open('Busqueda.aspx?TypeBusqueda=Trabajador" + "&SucursalIni=" + dsSucursal.Tables[0].Rows[0]["idSucursal"].ToString()
                    + "&SucursalFin=" + "&Ano=" + _ano + "', null, 'height=455, width=" + _widthWinOpen + ", status=yes, toolbar=no, menubar=no, location=no')";
            // The end-worker popup asks for TrabajadorFinOut and passes the last branch as
            // SucursalFin, while the start popup passes the first branch as SucursalIni.
            btnFindTrabajadorFin.Attributes["onClick"] = "javascript:window.open('Busqueda.aspx?TypeBusqueda=TrabajadorFinOut&SucursalIni=&SucursalFin=" + dsSucursal.Tables[0].Rows[dsSucursal.Tables[0].Rows.Count - 1]["idSucursal"].ToString()
                    + "&Ano=" + _ano + "', null, 'height=455, width=" + _widthWinOpen + ", status=yes, toolbar=no, menubar=no, location=no')";
        }

        /// <summary>
        /// Resets the worker range and both haber combos for the given year and stores that year in
        /// _ano, which the popup scripts and the haber query then use.
        /// </summary>
        public void ReloadData(int Ano)
        {
            _ano = Ano;

            DSSucursal dsSucursal;
            DSTrabajadorBrowse dsTrabajador;

            if (_TipoUsuario == (int)UILogin.Projecto.eTypeUsuario.UserNormal)
            {
                // A normal user's range starts at their own worker id and cannot be searched; the
                // name labels are not filled in this branch.
                txtTrabajadorIni.Text = _idTrabajador;
                txtTrabajadorIni.Enabled = false;
                btnFindTrabajadorIni.Enabled = false;
                btnFindTrabajadorFin.Enabled = false;
            }
            else
            {
                dsSucursal = _controller.GetSucursalBrowse(_idEmpresa, _mes, Ano);

                // Browses the workers between the first and last branch returned for the year,
                // then uses the first and last worker rows as the default range; both tables need
                // at least one row.
                dsTrabajador = _controller.GetTrabajadorBrowse(_idEmpresa, _mes, dsSucursal.Tables[0].Rows[0]["idSucursal"].ToString(),
                    dsSucursal.Tables[0].Rows[dsSucursal.Tables[0].Rows.Count - 1]["idSucursal"].ToString(), 1, Ano);
                txtTrabajadorIni.Text = dsTrabajador.Tables[0].Rows[0]["IdTrabajador"].ToString();
                // Adding the char ' ' to a string concatenates it, giving the name and surname
                // separated by a space.
                lblTrabajadorIni.Text = dsTrabajador.Tables[0].Rows[0]["Nombre"].ToString() + ' ' + dsTrabajador.Tables[0].Rows[0]["Paterno"].ToString();
                txtTrabajadorFin.Text = dsTrabajador.Tables[0].Rows[dsTrabajador.Tables[0].Rows.Count - 1]["IdTrabajador"].ToString();
                lblTrabajadorFin.Text = dsTrabajador.Tables[0].Rows[dsTrabajador.Tables[0].Rows.Count - 1]["Nombre"].ToString() + ' '
                    + dsTrabajador.Tables[0].Rows[dsTrabajador.Tables[0].Rows.Count - 1]["Paterno"].ToString();
            }
            // Both combos bind to the same haber table. Selecting the first item in one and the
            // last in the other makes the default range cover every haber of the year.
            DSHaber dsHaber = _controller.GetHaberAnual(_idEmpresa, _ano);
            cboHaberIni.DataValueField = "IdHaber";
            cboHaberIni.DataTextField = "HaberCompleto";
            cboHaberIni.DataSource = dsHaber;
            cboHaberIni.DataBind();
            cboHaberIni.SelectedIndex = 0;

            cboHaberFin.DataValueField = "IdHaber";
            cboHaberFin.DataTextField = "HaberCompleto";
            cboHaberFin.DataSource = dsHaber;
            cboHaberFin.DataBind();
            cboHaberFin.SelectedIndex = cboHaberFin.Items.Count - 1;
        }

        #region Código generado por el Diseñador de Web Forms

        /// <summary>
        /// Overwritten from the principal in Page_Load; these initial values only hold until then.
        /// </summary>
        private int _TipoUsuario = 0;
        private string _idTrabajador = "";

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: esta llamada es exigida por el Diseñador de Web Forms ASP.NET.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboHaberIni.SelectedIndexChanged += new System.EventHandler(this.cboHaberIni_SelectedIndexChanged);
            this.btnMostrar.Click += new System.EventHandler(this.btnMostrar_Click);
            this.btnMostrarExcel.Click += new System.EventHandler(this.btnMostrarExcel_Click);
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Builds the annual haber PDF for the chosen ranges. The year in FiltroAno1 must be closed
        /// and open for internet in the company row; otherwise the exception raised here carries
        /// that message and the catch below shows it.
        /// </summary>
        private void btnMostrar_Click(object sender, System.EventArgs e)
        {
            DSListadoAnualHaberPorMes dsListadoAnualHaberPorMes = new DSListadoAnualHaberPorMes();
            DSListadoAnualHaberTrabajador dsListadoAnualHaberTrabajador = new DSListadoAnualHaberTrabajador();
            DSEmpresa dsEmpresa = new DSEmpresa();
            DSEmpresaGeneral dsEmpresaG = new DSEmpresaGeneral();
            try
            {
                dsEmpresaG = _controller.GetEmpresaGeneral(_idEmpresa, 2);
                dsEmpresa = _controller.GetEmpresa(_idEmpresa, _mes, FiltroAno1.Ano);
                DSEmpresa.EmpresaRow rowE = null;

                if (dsEmpresa.Empresa.Rows.Count > 0)
                {
                    rowE = (DSEmpresa.EmpresaRow)dsEmpresa.Empresa.Rows[0];
                    if (!rowE.Cerrado || !rowE.isAbiertoInternet) throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
                }
                else
                {
                  // A missing company row for the session month and chosen year also ends in the
                  // message box.
                  throw new Exception("No se ha podido traer la información de la empresa para el mes");
                }
                	                //obtener el último año activo
		                int MaxAno = 0;
		                foreach(DSEmpresaGeneral.EmpresaGeneralRow rowEg in dsEmpresaG.EmpresaGeneral.Rows) if(MaxAno < rowEg.Ano) MaxAno = rowEg.Ano;
		                // Replaces the dataset used for the check with the one for the latest year
		                // in the general rows, so the report header comes from that year while the
		                // listing data comes from FiltroAno1.Ano.
		                dsEmpresa = _controller.GetEmpresa(_idEmpresa, _mes, MaxAno);
                // Both report types write to this same session-specific file name.
                string RutaFisica = Server.MapPath("Reportes\\rptListadoAnualHaberes" + Session.SessionID + ".pdf");
                //Por mes
                if (int.Parse(cboTipo.SelectedValue.ToString()) == 2)
                {
                    // Combo indexes become month numbers by adding one, so index 0 is month 1 and
                    // index 11 is month 12.
                    dsListadoAnualHaberPorMes = _controller.GetListadoAnualHaberPorMes(_idEmpresa, txtTrabajadorIni.Text, txtTrabajadorFin.Text,
                        cboHaberIni.SelectedValue.ToString(), cboHaberFin.SelectedValue.ToString(), cboMesIni.SelectedIndex + 1, cboMesFin.SelectedIndex + 1, FiltroAno1.Ano);
                    Login.Remuneracion.Reportes.rptListadoAnualHaberes rpt = new Login.Remuneracion.Reportes.rptListadoAnualHaberes();
                    rpt.FileOut = RutaFisica;
                    rpt.DataSourceEmpresa = dsEmpresa;
                    rpt.DataSourceEmpresaGeneral = dsEmpresaG;
                    rpt.DataSource = dsListadoAnualHaberPorMes;
                    rpt.Ano = FiltroAno1.Ano;
                    rpt.UserName = Usuario;
                    rpt.CreateReport();
                    // This branch redirects the browser straight to the generated PDF, while the
                    // per-worker branch goes through PreviewPDF.aspx.
                    Response.Redirect("Reportes/rptListadoAnualHaberes" + Session.SessionID + ".pdf");
                }
                //Por trabajador
                else
                {
                    // Any cboTipo value other than 2 takes this per-worker listing; a non-numeric
                    // value makes int.Parse throw, and the catch shows that error.
                    dsListadoAnualHaberTrabajador = _controller.GetListadoAnualHaberPorTrabajador(_idEmpresa, txtTrabajadorIni.Text, txtTrabajadorFin.Text,
                        cboHaberIni.SelectedValue.ToString(), cboHaberFin.SelectedValue.ToString(), cboMesIni.SelectedIndex + 1, cboMesFin.SelectedIndex + 1, FiltroAno1.Ano);
                    Login.Remuneracion.Reportes.rptListadoAnualHaberesTrabajador rpt = new Login.Remuneracion.Reportes.rptListadoAnualHaberesTrabajador();
                    rpt.FileOut = RutaFisica;
                    rpt.DataSourceEmpresa = dsEmpresa;
                    rpt.DataSourceEmpresaGeneral = dsEmpresaG;
                    rpt.DataSource = dsListadoAnualHaberTrabajador;
                    rpt.Ano = FiltroAno1.Ano;
                    rpt.UserName = Usuario;
                    rpt.CreateReport();
                    Response.Redirect("PreviewPDF.aspx?FileName=Reportes/rptListadoAnualHaberes" + Session.SessionID + ".pdf");
                }
            }
            catch (Exception ex)
            {
                // Shows the exception text, including the two validation messages raised above.
                msg.ShowMessage(ex.Message, "", true);
            }
        }

        private void btnVolver_Click(object sender, System.EventArgs e)
        {
            CustomPrincipal objUsuario = System.Web.HttpContext.Current.User as CustomPrincipal;
            string URIBase = System.Configuration.ConfigurationSettings.AppSettings.Get("URIBase");
            Response.Redirect(URIBase + objUsuario.linkHomeSistema);
        }

        /// <summary>
        /// Exports the same listings as btnMostrar_Click to a spreadsheet, after the same closed
        /// and internet-open check on the chosen year.
        /// </summary>
        private void btnMostrarExcel_Click(object sender, System.EventArgs e)
        {
            DSListadoAnualHaberPorMes dsListadoAnualHaberPorMes = new DSListadoAnualHaberPorMes();
            DSListadoAnualHaberTrabajador dsListadoAnualHaberTrabajador = new DSListadoAnualHaberTrabajador();
            DSEmpresa dsEmpresa = new DSEmpresa();
            DSEmpresaGeneral dsEmpresaG = new DSEmpresaGeneral();
            try
            {
                dsEmpresaG = _controller.GetEmpresaGeneral(_idEmpresa, 2);
                dsEmpresa = _controller.GetEmpresa(_idEmpresa, _mes, FiltroAno1.Ano);
                DSEmpresa.EmpresaRow rowE = null;
                
                if (dsEmpresa.Empresa.Rows.Count > 0)
                {
                    rowE = (DSEmpresa.EmpresaRow)dsEmpresa.Empresa.Rows[0];
                    if (!rowE.Cerrado || !rowE.isAbiertoInternet) throw new Exception("El mes debe estar cerrado y abierto para internet antes de ver esta información");
                }
                else
                {
                  throw new Exception("No se ha podido traer la información de la empresa para el mes");
                }
                	                //obtener el último año activo
		                int MaxAno = 0;
		                foreach(DSEmpresaGeneral.EmpresaGeneralRow rowEg in dsEmpresaG.EmpresaGeneral.Rows) if(MaxAno < rowEg.Ano) MaxAno = rowEg.Ano;
                //Por mes
                if (int.Parse(cboTipo.SelectedValue.ToString()) == 2)
                {
                    dsListadoAnualHaberPorMes = _controller.GetListadoAnualHaberPorMes(_idEmpresa, txtTrabajadorIni.Text, txtTrabajadorFin.Text,
                        cboHaberIni.SelectedValue.ToString(), cboHaberFin.SelectedValue.ToString(), cboMesIni.SelectedIndex + 1, cboMesFin.SelectedIndex + 1, FiltroAno1.Ano);
                    //Llenar el dataset fijo
                    DSListadoAnualHaberPorMesExcel ds = new DSListadoAnualHaberPorMesExcel();
                    // Each row's values are copied by position into the fixed export dataset, so
                    // both typed tables must share column count and order.
                    foreach (DSListadoAnualHaberPorMes.ListadoAnualHaberTrabajadorRow row in dsListadoAnualHaberPorMes.ListadoAnualHaberTrabajador.Rows)
                    {
                        DSListadoAnualHaberPorMesExcel.ListadoAnualHaberTrabajadorRow rowF = ds.ListadoAnualHaberTrabajador.NewListadoAnualHaberTrabajadorRow();
                        rowF.ItemArray = row.ItemArray;
                        ds.ListadoAnualHaberTrabajador.AddListadoAnualHaberTrabajadorRow(rowF);
                    }
                    //exportar el dataset

                    Remuneraciones.Utils.UtilsRem.CreateExcelFile(Response, ds.ListadoAnualHaberTrabajador);

                }
                //Por trabajador
                else
                {
                    dsListadoAnualHaberTrabajador = _controller.GetListadoAnualHaberPorTrabajador(_idEmpresa, txtTrabajadorIni.Text, txtTrabajadorFin.Text,
                        cboHaberIni.SelectedValue.ToString(), cboHaberFin.SelectedValue.ToString(), cboMesIni.SelectedIndex + 1, cboMesFin.SelectedIndex + 1, FiltroAno1.Ano);
                    //Llenar el dataset fijo
                    DSListadoAnualHaberTrabajadorExcel ds = new DSListadoAnualHaberTrabajadorExcel();
                    foreach (DSListadoAnualHaberTrabajador.ListadoAnualHaberPorTrabajadorRow row in dsListadoAnualHaberTrabajador.ListadoAnualHaberPorTrabajador.Rows)
                    {
                        DSListadoAnualHaberTrabajadorExcel.ListadoAnualHaberPorTrabajadorRow rowF = ds.ListadoAnualHaberPorTrabajador.NewListadoAnualHaberPorTrabajadorRow();
                        rowF.ItemArray = row.ItemArray;
                        ds.ListadoAnualHaberPorTrabajador.AddListadoAnualHaberPorTrabajadorRow(rowF);
                    }
                    //exportar el dataset

                    Remuneraciones.Utils.UtilsRem.CreateExcelFile(Response, ds.ListadoAnualHaberPorTrabajador);
                }
            }
            catch (Exception ex)
            {
                msg.ShowMessage(ex.Message, "", true);
            }
        }

        private void cboHaberIni_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Picking a start haber moves the end haber to the same value, narrowing the range to
            // that single haber until the end combo is changed.
            cboHaberFin.SelectedValue = cboHaberIni.SelectedValue;
        }
    }
}
