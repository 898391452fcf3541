// Stands in for Infragistics.WebUI.WebSchedule.WebDateChooser (Infragistics web controls):
// a date field (the browser's date input) whose Value is a DateTime, posted back with the form.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Campo de fecha. La fecha enviada con el formulario se toma con los datos del postback, antes del Load de la página.
	/// </summary>
	public class WebDateChooser : WebControl, IPostBackDataHandler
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

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			DateTime fecha;
			if (DateTime.TryParseExact(postCollection[postDataKey], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
				Value = fecha;
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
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
