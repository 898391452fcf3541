/*
 * Runs a page hosting a MsgBox through a full request written into a StringWriter, then checks the
 * script it emits. It then calls the control's postback handler directly with event arguments and
 * checks which event fires and with which key.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using AspNetMsgBox;
using Xunit;

namespace Tests
{
    public class MsgBoxTests
    {
        class PaginaConMensaje : Page
        {
            public MsgBox msg = new MsgBox();
            protected override void OnInit(EventArgs e) { Controls.Add(msg); base.OnInit(e); }
            protected override void OnLoad(EventArgs e) { msg.ShowMessage("Contraseña \"cambiada\"", "clave", true); }
        }

        [Fact]
        public void MuestraElMensajeYContestaElOkYLosErroresDeLaRespuesta()
        {
            PaginaConMensaje pagina = new PaginaConMensaje();
            StringWriter salida = new StringWriter();
            // ProcessRequest runs the page life cycle, so OnInit adds the control before OnLoad
            // calls ShowMessage.
            pagina.ProcessRequest(new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(salida)));
            Assert.Contains("<script>MsgBoxTipoMensaje=2; MsgBoxTextoMensaje=\"Contraseña \\u0027cambiada\\u0027\";</script>", salida.ToString());

            string elegido = null;
            pagina.msg.OkChoosed += (sender, key) => elegido = key;
            ((IPostBackEventHandler)pagina.msg).RaisePostBackEvent("Ok_clave");
            Assert.Equal("clave", elegido);

            pagina.msg.YesChoosed += (sender, key) => { throw new InvalidOperationException(key); };
            // "Yesclave", with no underscore, must still reach YesChoosed with "clave"; the
            // handler throws to prove it ran. "No_clave", with no handler attached, must not
            // throw.
            Assert.Equal("clave", Assert.Throws<InvalidOperationException>(() => ((IPostBackEventHandler)pagina.msg).RaisePostBackEvent("Yesclave")).Message);
            ((IPostBackEventHandler)pagina.msg).RaisePostBackEvent("No_clave");
        }
    }
}
