// Stands in for Infragistics.WebUI.UltraWebNavigator.UltraWebMenu (Infragistics web controls):
// the menu with its items, rendered as nested lists of links.
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Elemento del menú.
	/// </summary>
	public class Item
	{
		private object _tag;
		private string _text;
		private string _targetUrl;
		private Items _items = new Items();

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

		public string TargetUrl
		{
			get { return _targetUrl; }
			set { _targetUrl = value; }
		}

		public Items Items
		{
			get { return _items; }
		}
	}

	/// <summary>
	/// Colección de elementos del menú.
	/// </summary>
	public class Items : CollectionBase
	{
		public Item this[int index]
		{
			get { return (Item) List[index]; }
		}

		public int Add(Item item)
		{
			return List.Add(item);
		}
	}

	/// <summary>
	/// Menú de la aplicación: lista de enlaces anidada, guardada en el ViewState.
	/// </summary>
	public class UltraWebMenu : WebControl
	{
		private Items _items = new Items();

		public Items Items
		{
			get { return _items; }
		}

		public Item Find(object tag)
		{
			return Buscar(_items, tag);
		}

		#region Privados

		private static Item Buscar(Items items, object tag)
		{
			foreach (Item item in items)
			{
				if (Object.Equals(item.Tag, tag))
					return item;
				Item hijo = Buscar(item.Items, tag);
				if (hijo != null)
					return hijo;
			}
			return null;
		}

		private static object[] Guardar(Items items)
		{
			object[] estado = new object[items.Count];
			for (int i = 0; i < items.Count; i++)
				estado[i] = new object[] { items[i].Tag, items[i].Text, items[i].TargetUrl, Guardar(items[i].Items) };
			return estado;
		}

		private static void Cargar(Items items, object[] estado)
		{
			foreach (object[] e in estado)
			{
				Item item = new Item();
				item.Tag = e[0];
				item.Text = (string) e[1];
				item.TargetUrl = (string) e[2];
				Cargar(item.Items, (object[]) e[3]);
				items.Add(item);
			}
		}

		private void Dibujar(HtmlTextWriter writer, Items items)
		{
			if (items.Count == 0)
				return;
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (Item item in items)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				if (item.TargetUrl != null && item.TargetUrl != "")
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveUrl(item.TargetUrl));
					writer.RenderBeginTag(HtmlTextWriterTag.A);
					writer.WriteEncodedText(item.Text);
					writer.RenderEndTag();
				}
				else
					writer.WriteEncodedText(item.Text);
				// This stub always writes every level as nested lists, whereas the Infragistics
				// menu shows child items as submenus that open in the browser.
				Dibujar(writer, item.Items);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		#endregion

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			if (ViewState["Items"] != null)
			{
				_items.Clear();
				Cargar(_items, (object[]) ViewState["Items"]);
			}
		}

		protected override object SaveViewState()
		{
			ViewState["Items"] = Guardar(_items);
			return base.SaveViewState();
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			Dibujar(writer, _items);
		}
	}
}
