/*
 * Shows a browser alert or a yes/no confirm from server code and turns the user's click back into
 * a server event. A page calls ShowMessage or ShowConfirmation before PreRender. OnPreRender
 * registers a client script with the postback calls for the chosen buttons built into it, and
 * Render writes the message and its kind into two script globals. After a postback,
 * RaisePostBackEvent splits the argument into a three-character choice and the caller's key and
 * fires the matching event.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace AspNetMsgBox
{
    [
        ToolboxData("<{0}:MsgBox runat=server></{0}:MsgBox>"),
        Designer(typeof(MsgBoxDesigner)),
        DefaultEvent("YesChoosed")
    ]
    public class MsgBox : WebControl, IPostBackEventHandler
    {
        /// <summary>
        /// Set by ShowMessage or ShowConfirmation; the three flags below decide which dialog
        /// buttons post back.
        /// </summary>
        string _message;
        string _key;
        bool _postBackOnYes;
        bool _postBackOnNo;
        bool _postBackOnOk;

        public event Choosed YesChoosed;
        public event Choosed NoChoosed;
        public event Choosed OkChoosed;

        public MsgBox()
        {
        }

        public void ShowConfirmation(string message, string key, bool postBackOnYes, bool postBackOnNo)
        {
            // The four-character prefix is what makes Render pick the confirm dialog; Render
            // strips it again before output.
            _message = "ÑaÑa"+message;
            _key = key;
            _postBackOnYes = postBackOnYes;
            _postBackOnNo = postBackOnNo;
        }

        public void ShowMessage(string message, string key, bool postBackOnOk)
        {
            _message = message;
            _postBackOnOk = postBackOnOk;
            _key = key;
        }

        protected override void OnPreRender(EventArgs e) {
            // The script is registered under one key per page, so with several MsgBox controls
            // only the first to reach PreRender supplies the script and its postback calls. The
            // flags must be set before this point, because they are built into the script.
            if (!Page.IsClientScriptBlockRegistered("MsgBox")) {
                Page.RegisterClientScriptBlock("MsgBox", FuncionScriptCliente());
            }
        }
        
        //Funcion js que esocucha en el cliente para lanzar el pop up
        private string FuncionScriptCliente() {
        // A button that does not post back only clears the message, so the dialog closes without a
        // round trip to the server.
        string ClickHaElegidoSi = "MsgBoxTextoMensaje = \"\";";
        string ClickHaElegidoNo = "MsgBoxTextoMensaje = \"\";";
        string ClickHaElegidoOk = "MsgBoxTextoMensaje = \"\";";
        // "Yes" has three letters and "No" and "Ok" get an underscore, so every argument has a
        // three-character prefix. For example, key "del5" with postBackOnNo gives the argument
        // "No_del5".
        if (_postBackOnYes) { ClickHaElegidoSi = Page.GetPostBackEventReference(this, "Yes"+_key); }
        if (_postBackOnNo) { ClickHaElegidoNo = Page.GetPostBackEventReference(this, "No_"+_key); }
        if (_postBackOnOk) { ClickHaElegidoOk = Page.GetPostBackEventReference(this, "Ok_"+_key); }
            char s = Convert.ToChar(13);
            StringBuilder builder = new StringBuilder();
            builder.Append(s);
            builder.Append("<script language=\"javascript\"> ");
            builder.Append(s);
            builder.Append("<!--");
            builder.Append(s);
            builder.Append("   var MsgBoxTipoMensaje; ");
            builder.Append(s);
            builder.Append("   var MsgBoxTextoMensaje; ");
            builder.Append(s);
            // Checks every 40 ms until the document is complete, then stops checking and shows at
            // most one dialog, using the globals set by the script that Render writes.
            builder.Append("   var MsgBoxInterval = setInterval(\"MsgBoxMostrarMensaje()\", 40 ); ");
            builder.Append(s);
            builder.Append("   function MsgBoxMostrarMensaje() { ");
            builder.Append(s);
            builder.Append("      if (document.readyState != \"complete\") return ; ");
            builder.Append(s);
            builder.Append("      clearInterval(MsgBoxInterval); ");
            builder.Append(s);
            builder.Append("      if (MsgBoxTextoMensaje) { ");
            builder.Append(s);
            builder.Append("         if (MsgBoxTextoMensaje != \"\") { ");
            builder.Append(s);
            builder.Append("            if (MsgBoxTipoMensaje==2) {");
            // Mensaje OK con eventualmente una llamada para actualizar la pagina al pulsar Ok
            builder.Append(s);
            builder.Append("               alert(MsgBoxTextoMensaje); ");
            builder.Append(s);
            builder.Append("               "+ClickHaElegidoOk);
            builder.Append(s);
            builder.Append("            } else {");
            // Popup de confirmacion Si/No con llamada para actualizar la pagina al pulsar Si o No
            builder.Append(s);
            // Any kind other than 2, including the 1 that Render writes for confirmations, takes
            // the confirm branch.
            builder.Append("               if (confirm(MsgBoxTextoMensaje)) { ");
            builder.Append(s);
            builder.Append("                  "+ClickHaElegidoSi+";");
            builder.Append(s);
            builder.Append("               } else { ");
            builder.Append(s);
            builder.Append("                  "+ClickHaElegidoNo);
            builder.Append(s);
            builder.Append("               }");
            builder.Append(s);
            builder.Append("            }");
            builder.Append(s);
            builder.Append("            MsgBoxTextoMensaje=\"\"; ");
            builder.Append(s);
            builder.Append("         }");
            builder.Append(s);
            builder.Append("      }");
            builder.Append(s);
            builder.Append("   }");
            builder.Append(s);
            builder.Append("-->");
            builder.Append(s);
            builder.Append("</script>");
            builder.Append(s);
            return builder.ToString();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            //Declaramos los objetos necesarios
            StringBuilder s;                  //Almacenará la salida HTML que
// enviremos a writer para pintar en la web el control
            if (DesignMode(this))
            {
                // In the designer only the control ID is written, and no script is emitted.
                writer.Write(ID);

                return;
            }
            //Si no hay mensaje, salimos
            if (_message != string.Empty)
            {
                    StringBuilder mensajeDelMensaje = new StringBuilder(_message);
                    // Newlines become spaces and double quotes become single quotes before
                    // encoding, so Delete "A"?\n becomes Delete 'A'? .
                    mensajeDelMensaje.Replace("\n", " ");
                    mensajeDelMensaje.Replace("\"", "'");
                // Substring(4) removes the marker, so only the caller's text reaches the confirm
                // dialog.
                if (mensajeDelMensaje.ToString().StartsWith("ÑaÑa")) {
                    s = new StringBuilder();
                    //Generamos la salida y la enviamos a Writer
                    s.Append("<script>MsgBoxTipoMensaje=1; MsgBoxTextoMensaje=\"" + HttpUtility.JavaScriptStringEncode(mensajeDelMensaje.ToString().Substring(4)));
                    s.Append("\";</script>");
                    // The script is written straight to the page response rather than to the
                    // render writer.
                    Page.Response.Write(s.ToString());
                } else {
                    // Mataneja el mensaje OK
                    StringBuilder salidaOk = new StringBuilder();
                    salidaOk.Append("<script>MsgBoxTipoMensaje=2; MsgBoxTextoMensaje=\"");
                    salidaOk.Append(HttpUtility.JavaScriptStringEncode(mensajeDelMensaje.ToString()) + "\";</script>");
                    Page.Response.Write(salidaOk.ToString());
                }
            }
        }
        
        static bool DesignMode(WebControl QueControl) {
            bool estamosEnDesigner = false;
            try {
                // When Site is null, reading it throws and the empty catch leaves the result
                // false, so any failure here counts as run time.
                estamosEnDesigner = QueControl.Site.DesignMode;
            } catch {}
            return estamosEnDesigner;
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            // The first three characters choose the event and the rest is passed on as the key;
            // for example, "Ok_save" raises OkChoosed with "save". An unknown prefix raises
            // nothing.
            switch (eventArgument.Substring(0,3)) {
                case "Yes":
                    if (YesChoosed != null)
                        YesChoosed(this, eventArgument.Substring(3));
                    break;
                case "No_":
                    if (NoChoosed != null)
                        NoChoosed(this, eventArgument.Substring(3));
                    break;
                case "Ok_":
                    if (OkChoosed != null)
                        OkChoosed(this, eventArgument.Substring(3));
                    break;
            }
        }
    }
    
    public class MsgBoxDesigner : ControlDesigner
    {
        public override string GetDesignTimeHtml()
        {
            // The designer shows a generic placeholder box instead of rendering the control.
            return CreatePlaceHolderDesignTimeHtml();
        }

        // Deshabilitar cambio de tamaño 
        public override bool AllowResize
        {
            get { return false; }
        }
    }
    
    /// <summary>
    /// key receives the value the caller passed to ShowMessage or ShowConfirmation, taken back out
    /// of the postback argument.
    /// </summary>
    public delegate void Choosed(object sender, string key);
}
