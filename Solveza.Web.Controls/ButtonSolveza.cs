/*
 * Renders a clickable button as a one-row, three-cell table: a fixed left image, a centre cell
 * that uses one image as its background and holds the text link, and a fixed right image. The
 * properties only store values. CreateControl reads them when it builds the table, either from
 * CreateChildControls at run time or from the designer. A click on the inner link is passed on
 * through the control's own Click event, with the wrapper as sender.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Solveza.Web.Controls
{

	[ DesignerAttribute( typeof( GenericDesignerButton ) ) ]
	public class ButtonSolveza : WebControl , INamingContainer
	{
	    /// <summary>
	    /// Created once per instance and reused by every CreateControl call. OnInit attaches its
	    /// click handler.
	    /// </summary>
	    protected LinkButton lnkText = new LinkButton();
	    /// <summary>
	    /// Height has no setter, so the height stays 17 pixels, the same as the hard-coded height
	    /// of both side images.
	    /// </summary>
	    private Unit _height = Unit.Pixel(17);
		private Unit _width = Unit.Pixel(50);
		private string _cssClass = "";
		public event System.EventHandler Click;
		private string _text;
		private string _imageLeft;
		private string _imageCenter;
		private string _imageRight;

		public string Text 
		{
			get { return _text;}
			set { _text = value;}
		}
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public string ImageLeft 
		{
			get { return _imageLeft;}
			set { _imageLeft = value;}
		}
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public string ImageCenter 
		{
			get { return _imageCenter;}
			set { _imageCenter = value;}
		}
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public string ImageRight 
		{
			get { return _imageRight;}
			set { _imageRight = value;}
		}
		public override string CssClass
		{
			get{ return _cssClass;}
			set{ _cssClass = value;}
		}
		public override Unit Height
		{
			get{ return _height;}
		}
		public override Unit Width
		{
			get{ return _width;}
			set{ _width = value;
				// Only the numeric values are compared, whatever the unit type. For example, 30
				// becomes 50 pixels, while 120 is kept.
				if (_width.Value < Unit.Pixel(50).Value)
					_width = Unit.Pixel(50);
			}
		}
		//----------------------------------------------------------
		//  Layout
		//
		// +------------------------------------------ +
		// | icoLeft | |ButtonSolveza Text| | icoRight |
		// +------------------------------------------ +
		//----------------------------------------------------------
	    protected override void OnInit(EventArgs e)
		{
			// Attached before base initialisation, so the handler is in place on every request
			// before postback events are raised.
			lnkText.Click += new System.EventHandler(this.lnkText_Click);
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
			Table ttlButton = new Table();
			TableRow TtrButton = new TableRow();
			TableCell TtcIzq = new TableCell();
			TtcIzq.Width = 20;
			TtcIzq.Height = _height;

			// The left cell is 20 pixels wide and holds an img tag built from ImageLeft, with its
			// size fixed at 20 by 17.
			TtcIzq.Text = "<IMG width='20' height='17' src='"+_imageLeft+"'>";
			TtrButton.Cells.Add(TtcIzq);

			TableCell TtcCenter = new TableCell();
			// The centre cell takes whatever is left after the 20-pixel left cell and 5-pixel
			// right cell. Width 50 gives 25, and width 120 gives 95. The 50-pixel minimum keeps
			// this at 25 or more.
			TtcCenter.Width = Unit.Pixel(((int)_width.Value - 
										  (int)Unit.Pixel(25).Value));
			TtcCenter.Height = _height;

			TtcCenter.HorizontalAlign = HorizontalAlign.Center;
			TtcCenter.VerticalAlign = VerticalAlign.Middle;
			TtcCenter.Wrap = false;
			TtcCenter.Style["background-image"] = "url("+_imageCenter+")";
			// Text and CssClass are copied here when the table is built. Values set after this
			// point do not reach the link unless the table is rebuilt.
			lnkText.Text = _text;
			lnkText.CssClass = _cssClass;
			TtcCenter.Controls.Add(lnkText);
			TtrButton.Cells.Add(TtcCenter);
			
			TableCell TtcRight = new TableCell();
			TtcRight.Width = 5;
			TtcRight.Height = _height;
			TtcRight.Text = "<IMG height='17' src='"+_imageRight+"' width='5'>";
			TtrButton.Cells.Add(TtcRight);
			
			TtrButton.VerticalAlign = VerticalAlign.Top;
			TtrButton.HorizontalAlign = HorizontalAlign.Left;
			
			ttlButton.CellSpacing = 0;
			ttlButton.CellPadding = 0;
			ttlButton.BorderWidth = 0;
			ttlButton.Rows.Add(TtrButton);
			// Each call adds another table, so callers that rebuild must clear Controls first, as
			// the designer does.
			Controls.Add(ttlButton);
		}

		//--------------------------------------------------------- 
		//  Events
		//--------------------------------------------------------- 
		private void lnkText_Click(object sender, System.EventArgs e)
		{
			// Re-raises the click with the wrapper as sender. If there are no subscribers, nothing
			// happens.
			if(this.Click != null) this.Click(this,e);
		}
	}
	//------------------------------------------------------------- 
	//  GenericDesignerButton
	//-------------------------------------------------------------
	internal class GenericDesignerButton : ControlDesigner  
	{
		public override string GetDesignTimeHtml()
		{
			ButtonSolveza BtnmButton = (ButtonSolveza) Component;
			System.IO.StringWriter swButton = new System.IO.StringWriter();
			HtmlTextWriter twButton = new HtmlTextWriter(swButton);
			// Clears the previous table so that repeated design-time renders do not stack copies
			// of the button.
			BtnmButton.Controls.Clear();
			BtnmButton.CreateControl();
			BtnmButton.RenderControl(twButton);
			return swButton.ToString();
		}
	}

}
