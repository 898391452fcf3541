/*
 * Checks the login and security pages end to end through SitioHttp against the running site. Each
 * test acts as the seeded administrator or as users made for the test. Some tests create users
 * directly with the Controller and then log in through the web; others create them through the
 * pages and confirm by logging in. RUTs are random so repeated runs do not clash, and each
 * SitioHttp is its own session.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web.Security;
using Municipalidad.Utils;
using Seguridad.EventsController;
using Xunit;

namespace Tests
{
    // Las paginas de ingreso y seguridad sobre el sitio de start.sh (empresa 69.123.456-8 y administrador 15.234.567-4 del seed).
    public class SitioSeguridadTests
    {
        /// <summary>
        /// Kept with a leading slash so it can be compared against AbsolutePath; Get needs it
        /// without the slash, hence Substring(1).
        /// </summary>
        const string Inicio = "/Remuneracion/Liquidaciones.aspx";
        static readonly Random azar = new Random();

        /// <summary>
        /// Logs in as the seeded administrator; the session lands on the branch selection page.
        /// </summary>
        static SitioHttp Administrador()
        {
            var sitio = new SitioHttp();
            sitio.Ingresar("69123456", "8", "15234567", "4", "Sueldos2026");
            return sitio;
        }

        static string NuevoRut(out string dv)
        {
            // The range 40,000,000 to 49,999,998 keeps these RUTs apart from those of
            // SeguridadTests.
            int rut = azar.Next(40000000, 49999999);
            dv = UtilsTools.ValidateRut(rut);
            return rut.ToString();
        }

        [Fact]
        public void ElAdministradorEligeSucursalYLlegaAlInicio()
        {
            var sitio = Administrador();
            Assert.Equal("/Remuneracion/SucursalAdmin.aspx", sitio.Url.AbsolutePath);
            Assert.Contains("Edificio Consistorial", sitio.Html);

            // Choosing branch 001 redirects to the start page, with the branch in the query.
            sitio.PostBack("btnEntrar$ctl01", "lstSucursal", "001");
            Assert.Equal(Inicio + "?idSucursal=001", sitio.Url.PathAndQuery);

            // With the Data cookie gone, the start page still loads instead of sending the user
            // back to login.
            sitio.Vencer("Data");
            sitio.Get(Inicio.Substring(1));
            Assert.Equal(Inicio, sitio.Url.AbsolutePath);
            Assert.Contains("Ilustre Municipalidad de San Andrés", sitio.Html);
        }

        [Theory]
        [InlineData("4", "Otra2026")]
        [InlineData("5", "Sueldos2026")]
        public void UnaContrasenaOUnDigitoErradoNoEntran(string dv, string contrasena)
        {
            var sitio = new SitioHttp();
            sitio.Ingresar("69123456", "8", "15234567", dv, contrasena);
            Assert.Equal("/Login.aspx", sitio.Url.AbsolutePath);
            Assert.Contains("Los datos de conexión no son válidos", sitio.Html);
        }

        [Fact]
        public void ElUsuarioCambiaSuContrasenaYEntraConLaNueva()
        {
            string dv, rut = NuevoRut(out dv);
            int id = Controller.GetInstance().AddUsuarioWeb(rut, dv, "Ana", "Prueba", "Soto", "", 3, true, false,
                FormsAuthentication.HashPasswordForStoringInConfigFile("clave1" + "sal", "SHA1"), "sal", 2, new ArrayList { "001" });
            var sitio = new SitioHttp();
            sitio.Ingresar("69123456", "8", rut, dv, "clave1");
            Assert.Equal(Inicio, sitio.Url.AbsolutePath);

            sitio.Get("Seguridad/CambiarContrasenaUsuario.aspx?idUsuario=" + id);
            // eventTarget is empty because the image button posts as ibnGuardar.x and
            // ibnGuardar.y. The mismatched confirmation must not save.
            sitio.PostBack("", "txtAntigua", "clave1", "txtContrasenaNueva", "clave2", "txtConfirmar", "clave9", "ibnGuardar.x", "1", "ibnGuardar.y", "1");
            Assert.DoesNotContain("cambiada con éxito", sitio.Html);
            sitio.PostBack("", "txtAntigua", "clave1", "txtContrasenaNueva", "clave2", "txtConfirmar", "clave2", "ibnGuardar.x", "1", "ibnGuardar.y", "1");
            Assert.Contains("cambiada con éxito", sitio.Html);

            // The same session logs in again, now with the new password.
            sitio.Ingresar("69123456", "8", rut, dv, "clave2");
            Assert.Equal(Inicio, sitio.Url.AbsolutePath);
        }

        [Fact]
        public void ElAdministradorCambiaLaContrasenaDeUnUsuarioSoloConfirmada()
        {
            string dv, rut = NuevoRut(out dv);
            int id = Controller.GetInstance().AddUsuarioWeb(rut, dv, "Ana", "Prueba", "Soto", "", 3, true, false,
                FormsAuthentication.HashPasswordForStoringInConfigFile("clave1" + "sal", "SHA1"), "sal", 2, new ArrayList { "001" });
            var sitio = Administrador();
            sitio.Get("Seguridad/CambiarContrasena.aspx?idUsuario=" + id);
            // This page asks for no old password, only a matching confirmation.
            sitio.PostBack("", "txtContrasena", "clave2", "txtConfirmar", "clave9", "ibnGuardar.x", "1", "ibnGuardar.y", "1");
            Assert.DoesNotContain("cambiada con éxito", sitio.Html);
            sitio.PostBack("", "txtContrasena", "clave2", "txtConfirmar", "clave2", "ibnGuardar.x", "1", "ibnGuardar.y", "1");
            Assert.Contains("cambiada con éxito", sitio.Html);

            var usuario = new SitioHttp();
            usuario.Ingresar("69123456", "8", rut, dv, "clave2");
            Assert.Equal(Inicio, usuario.Url.AbsolutePath);
        }

        [Fact]
        public void ElAdministradorCreaUnUsuarioConSuEmpresaQueLuegoEntra()
        {
            string dv, rut = NuevoRut(out dv);
            var sitio = Administrador();
            sitio.Get("Seguridad/EditarUsuario.aspx?idUsuario=0");
            // Moves company 001 from the available list to the user's list before saving.
            sitio.PostBack("", "lstEmpresasDisponible", "001", "btnAdd", ">");
            sitio.PostBack("btnGrabar$ctl01", "txtRut", rut, "txtDV", dv, "txtNombre", "Luis", "txtApellidoPaterno", "Rojas",
                "txtApellidoMaterno", "Vera", "txtMail", "", "cboTipo", "3", "chkHabilitada", "on", "txtContrasena", "clave3", "txtConfirmar", "clave3");
            Assert.Contains("El usuario ha sido grabado satisfactoriamente", sitio.Html);

            // Answers OK in the message dialog, which leads to the user list.
            sitio.PostBack("msg", "__EVENTARGUMENT", "Ok_OK");
            Assert.Equal("/Seguridad/Usuario.aspx", sitio.Url.AbsolutePath);
            // Searching by RUT must show a link carrying it.
            sitio.PostBack("", "txtRut", rut, "btnBuscar", "Buscar");
            Assert.Contains(">" + rut + "</a>", sitio.Html);

            var nuevo = new SitioHttp();
            nuevo.Ingresar("69123456", "8", rut, dv, "clave3");
            Assert.Equal(Inicio, nuevo.Url.AbsolutePath);
        }

        [Fact]
        public void UnModuloAgregadoApareceEnElArbolYSeElimina()
        {
            string nombre = "Modulo " + azar.Next(1000000);
            var sitio = Administrador();
            // A branch is chosen before opening the module page.
            sitio.PostBack("btnEntrar$ctl01", "lstSucursal", "001");
            sitio.Get("Remuneracion/Modulos.aspx");
            Assert.Contains("Ilustre Municipalidad de San Andrés", sitio.Html);
            Assert.Contains("href=\"/Remuneracion/Modulos.aspx\"", sitio.Html);

            // Add opens an empty form, and Guardar then saves it with only the user flag checked.
            sitio.PostBack("btnAgregar$ctl01");
            sitio.PostBack("btnGuardar$ctl01", "txtNombre", nombre, "txtLink", "Remuneracion/Prueba.aspx", "chkEnableUser", "on");
            // Pulls the node path out of the tree's JavaScript postback link, where quotes arrive
            // HTML-encoded as &#39;. The path is digits joined by underscores.
            string ruta = Regex.Match(sitio.Html, "treeModulos&#39;,&#39;([0-9_]+)&#39;\\)\">" + nombre + "<").Groups[1].Value;
            Assert.NotEqual("", ruta);

            // Posting the path as the tree's event argument selects that node and loads it into
            // the form.
            sitio.PostBack("treeModulos", "__EVENTARGUMENT", ruta);
            Assert.Contains("value=\"Remuneracion/Prueba.aspx\"", sitio.Html);
            sitio.PostBack("btnEliminar$ctl01");
            Assert.DoesNotContain(">" + nombre + "</a>", sitio.Html);
            // After deletion the delete button is gone from the page as well.
            Assert.DoesNotContain("btnEliminar$ctl01", sitio.Html);
        }
    }
}
