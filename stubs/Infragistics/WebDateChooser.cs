// Stands in for Infragistics.WebUI.WebSchedule.WebDateChooser (Infragistics web controls):
// a date field (the browser's date input) whose Value is a DateTime, posted back with the form.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Campo de fecha. La fecha enviada con el formulario se toma en el Load del control, después del de la
	/// página (las páginas dejan la fecha de hoy en su Load).
	/// </summary>
	public class WebDateChooser : WebControl
	{
		private DateTime _value = DateTime.Today;

		public WebDateChooser() : base(HtmlTextWriterTag.Input)
		{
		}

		public DateTime Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string Text
		{
			get { return Value.ToShortDateString(); }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DateTime fecha;
			if (Page.IsPostBack && DateTime.TryParseExact(Page.Request.Form[UniqueID], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
				Value = fecha;
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			base.AddAttributesToRender(writer);
		}
	}
}
