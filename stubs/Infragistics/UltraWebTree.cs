// Stands in for Infragistics.WebUI.UltraWebNavigator.UltraWebTree (Infragistics web controls):
// the tree with its nodes, rendered as nested lists; a click on a node posts back and raises NodeClicked.
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public delegate void NodeClickedEventHandler(object sender, WebTreeNodeEventArgs e);

	/// <summary>
	/// Argumentos del evento NodeClicked.
	/// </summary>
	public class WebTreeNodeEventArgs : EventArgs
	{
		private Node _node;

		public WebTreeNodeEventArgs(Node node)
		{
			_node = node;
		}

		public Node Node
		{
			get { return _node; }
		}
	}

	/// <summary>
	/// Nodo del árbol.
	/// </summary>
	public class Node
	{
		private object _tag;
		private string _text;
		private Node _parent;
		private Nodes _nodes;

		public Node()
		{
			_nodes = new Nodes(this);
		}

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public Nodes Nodes
		{
			get { return _nodes; }
		}

		public Node Parent
		{
			get { return _parent; }
		}

		public int Level
		{
			get { return _parent == null ? 0 : _parent.Level + 1; }
		}

		internal void SetParent(Node parent)
		{
			_parent = parent;
		}
	}

	/// <summary>
	/// Colección de nodos del árbol o de un nodo.
	/// </summary>
	public class Nodes : CollectionBase
	{
		private Node _owner;

		internal Nodes(Node owner)
		{
			_owner = owner;
		}

		public Node this[int index]
		{
			get { return (Node) List[index]; }
		}

		public Node Add(Node node)
		{
			node.SetParent(_owner);
			List.Add(node);
			return node;
		}

		public Node Add(string text)
		{
			Node node = new Node();
			node.Text = text;
			return Add(node);
		}
	}

	/// <summary>
	/// Árbol de nodos: listas anidadas con un enlace de postback por nodo, guardado en el ViewState.
	/// </summary>
	public class UltraWebTree : WebControl, IPostBackEventHandler
	{
		private Nodes _nodes = new Nodes(null);
		private Node _selectedNode;

		public event NodeClickedEventHandler NodeClicked;

		public Nodes Nodes
		{
			get { return _nodes; }
		}

		public Node SelectedNode
		{
			get { return _selectedNode; }
			set { _selectedNode = value; }
		}

		public Node Find(object tag)
		{
			return Buscar(_nodes, tag);
		}

		public void ExpandAll()
		{
			ViewState["Expandido"] = true;
		}

		#region Privados

		private static Node Buscar(Nodes nodes, object tag)
		{
			foreach (Node node in nodes)
			{
				if (Object.Equals(node.Tag, tag))
					return node;
				Node hijo = Buscar(node.Nodes, tag);
				if (hijo != null)
					return hijo;
			}
			return null;
		}

		private static object[] Guardar(Nodes nodes)
		{
			object[] estado = new object[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
				estado[i] = new object[] { nodes[i].Tag, nodes[i].Text, Guardar(nodes[i].Nodes) };
			return estado;
		}

		private static void Cargar(Nodes nodes, object[] estado)
		{
			foreach (object[] e in estado)
			{
				Node node = new Node();
				node.Tag = e[0];
				node.Text = (string) e[1];
				nodes.Add(node);
				Cargar(node.Nodes, (object[]) e[2]);
			}
		}

		// Ruta del nodo: sus índices desde la raíz, separados por '_'.
		private string Ruta(Node node)
		{
			Nodes hermanos = node.Parent == null ? _nodes : node.Parent.Nodes;
			int indice = ((IList) hermanos).IndexOf(node);
			if (indice < 0)
				return null;
			if (node.Parent == null)
				return indice.ToString();
			string rutaPadre = Ruta(node.Parent);
			return rutaPadre == null ? null : rutaPadre + "_" + indice;
		}

		private Node NodoDeRuta(string ruta)
		{
			Node node = null;
			Nodes nodes = _nodes;
			foreach (string indice in ruta.Split('_'))
			{
				node = nodes[int.Parse(indice)];
				nodes = node.Nodes;
			}
			return node;
		}

		private void Dibujar(HtmlTextWriter writer, Nodes nodes, bool expandido)
		{
			if (nodes.Count == 0)
				return;
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (Node node in nodes)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, Ruta(node), true));
				if (node == _selectedNode)
					writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.WriteEncodedText(node.Text);
				writer.RenderEndTag();
				if (expandido)
					Dibujar(writer, node.Nodes, expandido);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		#endregion

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			if (ViewState["Nodos"] != null)
			{
				_nodes.Clear();
				Cargar(_nodes, (object[]) ViewState["Nodos"]);
			}
			if (ViewState["Seleccionado"] != null)
				_selectedNode = NodoDeRuta((string) ViewState["Seleccionado"]);
		}

		protected override object SaveViewState()
		{
			ViewState["Nodos"] = Guardar(_nodes);
			ViewState["Seleccionado"] = _selectedNode == null ? null : Ruta(_selectedNode);
			return base.SaveViewState();
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			_selectedNode = NodoDeRuta(eventArgument);
			if (NodeClicked != null)
				NodeClicked(this, new WebTreeNodeEventArgs(_selectedNode));
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Without ExpandAll, this stub draws only the top level and offers no way to open a
			// node, whereas the Infragistics tree lets the user expand and collapse nodes in the
			// browser.
			Dibujar(writer, _nodes, ViewState["Expandido"] != null);
		}
	}
}
