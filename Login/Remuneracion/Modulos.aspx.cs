/*
 * Manages the module tree of the Remuneraciones system. MakeTreeModulos rebuilds treeModulos from
 * the controller's module rows. Clicking a node loads that module into the edit fields.
 * btnGuardar_Click adds or updates through the controller and then rebuilds the tree. The module
 * being edited is kept in ViewState as idModuloWeb, where int.MinValue means a new module, and the
 * selected node supplies the level and parent id used on save.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AspNetMsgBox;
using Municipalidad.Utils;
using Infragistics.WebUI.UltraWebNavigator;
using Seguridad.DataSetFT;
using Seguridad.EventsController;
using Solveza.Web.Controls;

namespace Login.Remuneracion
{
	/// <summary>
	///		Summary description for Modulos.
	/// </summary>
	public class Modulos : System.Web.UI.Page
	{
		private global::Seguridad.EventsController.Controller _controller;

		protected System.Web.UI.WebControls.TextBox txtNombre;
		protected System.Web.UI.WebControls.TextBox txtLink;
		protected Infragistics.WebUI.UltraWebNavigator.UltraWebTree treeModulos;
		protected Solveza.Web.Controls.ButtonSolveza btnAgregar;
		protected System.Web.UI.WebControls.CheckBox chkEnableUser;
		protected System.Web.UI.WebControls.CheckBox chkEnableAdmin;
		protected Solveza.Web.Controls.ButtonSolveza btnGuardar;
		protected System.Web.UI.WebControls.TextBox txtId;
		protected Solveza.Web.Controls.ButtonSolveza btnEliminar;
		protected Solveza.Web.Controls.ButtonSolveza btnSalir;
		protected AspNetMsgBox.MsgBox msg;
		/// <summary>
		/// Id of the module in the edit fields, stored in ViewState so it survives postbacks;
		/// int.MinValue marks a new module. Reading it before any value is stored throws, because
		/// the missing entry is null.
		/// </summary>
		private int idModuloWeb 
		{
			get { return int.Parse(ViewState["idModuloWeb"].ToString());}
			set {ViewState["idModuloWeb"]=value;}
		}
		protected Solveza.Web.Controls.ButtonSolveza btnCancelar;

		private void Page_Load(object sender, System.EventArgs e)
		{
			_controller = global::Seguridad.EventsController.Controller.GetInstance();
			if (!Page.IsPostBack) 
				MakeTreeModulos();
			else if (ViewState["idModuloWeb"]!=null) 
				idModuloWeb = int.Parse(ViewState["idModuloWeb"].ToString());
		}

		#region Web Form Designer generated code
		
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.treeModulos.NodeClicked += new Infragistics.WebUI.UltraWebNavigator.NodeClickedEventHandler(this.treeModulos_NodeClicked);
			this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
			this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
			this.btnSalir.Click += new System.EventHandler(this.btnVolver_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		/// <summary>
		/// Rebuilds the whole tree on each call. It adds a root named after the Remuneraciones
		/// system and tagged int.MinValue, then one node per row tagged with its module id, so
		/// handlers read ids back from node Tags.
		/// </summary>
		private void MakeTreeModulos()
		{
			DSModuloWeb ds = _controller.GetModuloWebAll();
			treeModulos.Nodes.Clear();
			
			Node MyNode = treeModulos.Nodes.Add(global::Seguridad.EventsController.Controller.Sistemas.Remuneraciones.ToString());
			MyNode.Tag = int.MinValue;
			
			Node ChildNode;
			foreach (DSModuloWeb.ModuloWebRow rowModulo in ds.ModuloWeb.Rows) 
			{
				ChildNode = new Node();
				ChildNode.Tag = rowModulo.idModuloWeb;
				ChildNode.Text = rowModulo.NombreDisplay;
				// A row above level 1 goes under the node Find returns for its idNivelAnterior, so
				// its parent must already be in the tree; other rows go under whatever node MyNode
				// holds at that point.
				if (rowModulo.Nivel>1) 
					MyNode = treeModulos.Find(rowModulo.idNivelAnterior);
				MyNode.Nodes.Add(ChildNode);
			}
			treeModulos.ExpandAll();
		}

		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
		}

		private void btnAgregar_Click(object sender, System.EventArgs e)
		{
			if (btnAgregar.Enabled) 
			{
				// Marks the form as a new module so btnGuardar_Click takes the add branch.
				idModuloWeb = int.MinValue;
				txtNombre.Text = "";
				txtLink.Text = "";
				txtNombre.Enabled=txtLink.Enabled=chkEnableAdmin.Enabled=chkEnableUser.Enabled = true;
				btnGuardar.Enabled = true;
				btnCancelar.Enabled = true;
				btnEliminar.Enabled = false;
			}
		}

		private void btnEliminar_Click(object sender, System.EventArgs e)
		{
			if (btnEliminar.Enabled) 
			{
				_controller.DeleteModuloWeb(int.Parse(treeModulos.SelectedNode.Tag.ToString()));
				txtNombre.Enabled=txtLink.Enabled=chkEnableAdmin.Enabled=chkEnableUser.Enabled = true;
				btnGuardar.Enabled = false;
				btnCancelar.Enabled = true;
				btnEliminar.Enabled = false;
				btnAgregar.Enabled = true;
				MakeTreeModulos();
			}
		}

		private void btnGuardar_Click(object sender, System.EventArgs e)
		{
			// In the add branch, having no selection makes the root (found by its int.MinValue
			// tag) the selected node, so the new module becomes top-level.
			if (idModuloWeb == int.MinValue) //Nuevo
			{
				//Sin padres -> ningun nodo seleccionado
				if (treeModulos.SelectedNode==null) 
					treeModulos.SelectedNode = treeModulos.Find(idModuloWeb);
				
				// The selected node is the new module's parent. Selecting the root gives parent
				// int.MinValue and level 1; selecting a level-1 node with id 7 gives parent 7 and
				// level 2.
				int idNivelAnterior = treeModulos.SelectedNode.Parent==null? int.MinValue : int.Parse(treeModulos.SelectedNode.Tag.ToString());
				_controller.AddModuloWeb((int)Controller.Sistemas.Remuneraciones,txtLink.Text,txtNombre.Text,treeModulos.SelectedNode.Level+1,idNivelAnterior,chkEnableAdmin.Checked,chkEnableUser.Checked);
			}
			else //Actualizar 
			{
				// In the update branch the selected node is the module itself, so its level is
				// kept and the parent id comes from its parent's Tag; for a level-1 module that
				// parent is the root, whose Tag parses to int.MinValue.
				int idNivelAnterior = treeModulos.SelectedNode.Parent==null? int.MinValue : int.Parse(treeModulos.SelectedNode.Parent.Tag.ToString());
				_controller.SaveModuloWeb(idModuloWeb,(int)Controller.Sistemas.Remuneraciones,txtLink.Text,txtNombre.Text,treeModulos.SelectedNode.Level,idNivelAnterior,chkEnableAdmin.Checked,chkEnableUser.Checked);
			}
			
			txtNombre.Enabled=txtLink.Enabled=chkEnableAdmin.Enabled=chkEnableUser.Enabled = true;
			MakeTreeModulos();
		}

		private void treeModulos_NodeClicked(object sender, Infragistics.WebUI.UltraWebNavigator.WebTreeNodeEventArgs e)
		{
			// Level 0 is the root, which has no module row; clicking it clears the fields for a
			// new top-level module.
			if (e.Node.Level!=0) 
			{
				DSModuloWeb.ModuloWebRow r = (DSModuloWeb.ModuloWebRow)_controller.GetModuloWeb(int.Parse(treeModulos.SelectedNode.Tag.ToString())).ModuloWeb.Rows[0];
				idModuloWeb = r.idModuloWeb;
				txtNombre.Text = r.NombreDisplay;
				txtLink.Text = r.Link;
				chkEnableAdmin.Checked = r.EnableInAdmin;
				chkEnableUser.Checked = r.EnableInUser;
				txtNombre.Enabled=txtLink.Enabled=chkEnableAdmin.Enabled=chkEnableUser.Enabled = true;
				btnGuardar.Enabled = true;
				btnAgregar.Enabled = true; 
				btnEliminar.Enabled = true;
				btnCancelar.Enabled = false;
			}
			else 
			{
				idModuloWeb = int.MinValue;
				txtNombre.Text = "";
				txtLink.Text = "";
				chkEnableAdmin.Checked = false;
				chkEnableUser.Checked = true;
				txtNombre.Enabled=txtLink.Enabled=chkEnableAdmin.Enabled=chkEnableUser.Enabled = true;
				btnGuardar.Enabled = true;
				btnAgregar.Enabled = true;
				btnEliminar.Enabled = false;
				btnCancelar.Enabled = false;
			}
		}

		private void btnVolver_Click(object sender, System.EventArgs e)
		{
			// Returns to the signed-in user's home page, built from the URIBase app setting and
			// the principal's linkHomeSistema.
			Municipalidad.Utils.CustomPrincipal cp = HttpContext.Current.User as Municipalidad.Utils.CustomPrincipal; 
			string urlBase = System.Configuration.ConfigurationSettings.AppSettings.Get("URIBase");
			Response.Redirect(urlBase+cp.linkHomeSistema);
		}
	}
}
