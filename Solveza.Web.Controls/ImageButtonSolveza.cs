/*
 * Wraps a single ImageButton child so that pages handle its clicks through this control's own
 * Click event, with the wrapper as sender. Enabled is pushed onto the child as soon as it is set,
 * along with a gray filter style. ImageUrl is copied only when CreateControl builds the children,
 * at run time or from the designer.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Solveza.Web.Controls
{
	//------------------------------------------------------------- 
	//  GenericDesignerImageButton
	//------------------------------------------------------------- 
	internal class GenericDesignerImageButton : ControlDesigner  
	{
		public override string GetDesignTimeHtml()
		{
			ImageButtonSolveza IbnmButton = (ImageButtonSolveza) Component;
			System.IO.StringWriter swButton = new System.IO.StringWriter();
			HtmlTextWriter twButton = new HtmlTextWriter(swButton);
			// Clears earlier children so that each design-time render shows only one image button.
			IbnmButton.Controls.Clear();
			IbnmButton.CreateControl();
			IbnmButton.RenderControl(twButton);
			return swButton.ToString();
		}
	}

	[ DesignerAttribute( typeof( GenericDesignerImageButton ) ) ]
    public class ImageButtonSolveza : WebControl , INamingContainer
    {
	    protected ImageButton ibnButton = new ImageButton();
		public event System.EventHandler Click;
		private bool _enabled = true;
		private string _imageUrl;
		
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public string ImageUrl 
		{
			get {return _imageUrl;}
			set {_imageUrl = value;}
		}
		/// <summary>
		/// Kept in a private flag, so the base Enabled value is not changed.
		/// </summary>
		public override bool Enabled
		{
			get{ return _enabled;}
			set
			{
				_enabled = value;
                // Efectos segun el flag enabled
				if(_enabled)
				{
					ibnButton.Enabled = true;
					// Removing the filter undoes the gray look added when the control was
					// disabled.
					ibnButton.Style.Remove("filter");
				}
				else
				{
					ibnButton.Enabled = false;
					ibnButton.Style.Add("filter","Gray");
				}
			}
		}
	    protected override void OnInit(EventArgs e)
		{
			ibnButton.Click += new ImageClickEventHandler(this.ibnButton_Click);
			base.OnInit(e);
		}
		//--------------------------------------------------------- 
		//  CreateChildControls
		//--------------------------------------------------------- 
		protected override void CreateChildControls() 
		{
			CreateControl();
		}
		//--------------------------------------------------------- 
		//  CreateControl
		//  Called from Designer or before RenderControl
		//--------------------------------------------------------- 
		internal void CreateControl()
		{
			// asigno los valores recibidos
			ibnButton.ImageUrl = _imageUrl;

			// The same ImageButton instance is added on each call, and its click handler was
			// attached in OnInit.
			Controls.Add(ibnButton);
		}

		//--------------------------------------------------------- 
		//  Events
		//--------------------------------------------------------- 
		private void ibnButton_Click(object sender, ImageClickEventArgs e)
		{
			// The ImageClickEventArgs is passed on as plain EventArgs. Subscribers can only reach
			// the click coordinates by casting it back.
			if(this.Click != null) this.Click(this,e);
		}

	}
}
