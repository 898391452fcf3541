/*
 * Drives the running site over HTTP like a small browser. Get and PostBack both go through Pedir,
 * which follows redirects by hand and records the final Url, status, raw bytes and UTF-8 text. One
 * CookieContainer per instance keeps a session across calls, so each SitioHttp acts as a separate
 * user. PostBack needs a page already loaded, because it reads Html and posts back to Url.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests
{
    // Navegador minimo sobre el sitio que levanta start.sh: GET, postback con los campos ocultos de la pagina,
    // cookies y redirecciones (Redirecciones guarda cada Location seguida).
    public class SitioHttp
    {
        public static readonly Uri Base = new Uri("http://127.0.0.1:8080/");
        readonly CookieContainer cookies = new CookieContainer();
        public Uri Url;
        public string Html;
        public byte[] Bytes;
        public HttpStatusCode Estado;
        public List<string> Redirecciones = new List<string>();

        public string Get(string ruta) { return Pedir(new Uri(Base, ruta), null); }

        // Deja de mandar la cookie dada, como el navegador cuando vence.
        public void Vencer(string nombre)
        {
            // Marking a cookie Expired makes the container stop sending it to Base.
            foreach (Cookie c in cookies.GetCookies(Base))
                if (c.Name == nombre) c.Expired = true;
        }

        // Postback a la pagina cargada como lo hace __doPostBack(eventTarget), con los campos dados (nombre, valor, ...).
        public string PostBack(string eventTarget, params string[] campos)
        {
            var datos = new Dictionary<string, string>();
            // Collects only hidden inputs written with type, name and value in that order. Values
            // are HTML-decoded so they go back as the page meant them, view state included.
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
                datos[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            datos["__EVENTTARGET"] = eventTarget;
            // Set before the extra fields are added, so a caller can still override
            // __EVENTARGUMENT through campos.
            datos["__EVENTARGUMENT"] = "";
            // campos holds name, value pairs; an odd count fails on campos[i + 1].
            for (int i = 0; i < campos.Length; i += 2)
                datos[campos[i]] = campos[i + 1];
            var cuerpo = new StringBuilder();
            foreach (var d in datos)
                cuerpo.Append(cuerpo.Length == 0 ? "" : "&").Append(WebUtility.UrlEncode(d.Key)).Append('=').Append(WebUtility.UrlEncode(d.Value));
            // Posts to the page's current Url, query string included.
            return Pedir(Url, cuerpo.ToString());
        }

        public string Ingresar(string rutEmpresa, string dvEmpresa, string rut, string dv, string contrasena)
        {
            Get("Login.aspx");
            return PostBack("btnEntrar", "txtRutEmpresa", rutEmpresa, "txtDVEmpresa", dvEmpresa,
                "txtRutTrabajador", rut, "txtDVTrabajador", dv, "txtPassword", contrasena);
        }

        // El administrador del seed con la sucursal 001 elegida, en la pagina dada de Remuneracion/.
        public static SitioHttp Pagina(string pagina)
        {
            var sitio = new SitioHttp();
            sitio.Ingresar("69123456", "8", "15234567", "4", "Sueldos2026");
            sitio.PostBack("btnEntrar$ctl01", "lstSucursal", "001");
            sitio.Get("Remuneracion/" + pagina);
            return sitio;
        }

        string Pedir(Uri url, string cuerpo)
        {
            // Redirecciones holds only the Locations of this request.
            Redirecciones.Clear();
            while (true)
            {
                var pedido = (HttpWebRequest)WebRequest.Create(url);
                pedido.CookieContainer = cookies;
                // Redirects are followed by hand, so that each Location is recorded and cookies
                // are resent on every hop.
                pedido.AllowAutoRedirect = false;
                if (cuerpo != null)
                {
                    pedido.Method = "POST";
                    pedido.ContentType = "application/x-www-form-urlencoded";
                    using (var s = new StreamWriter(pedido.GetRequestStream()))
                        s.Write(cuerpo);
                }
                HttpWebResponse respuesta;
                try { respuesta = (HttpWebResponse)pedido.GetResponse(); }
                catch (WebException ex) when (ex.Response != null) { respuesta = (HttpWebResponse)ex.Response; }
                using (respuesta)
                {
                    Estado = respuesta.StatusCode;
                    string destino = respuesta.Headers["Location"];
                    if (destino == null)
                    {
                        Url = url;
                        using (var m = new MemoryStream()) { respuesta.GetResponseStream().CopyTo(m); Bytes = m.ToArray(); }
                        return Html = Encoding.UTF8.GetString(Bytes);
                    }
                    Redirecciones.Add(destino);
                    // A relative Location resolves against the URL just requested.
                    url = new Uri(url, destino);
                    // Each followed redirect becomes a GET.
                    cuerpo = null;
                }
            }
        }
    }
}
