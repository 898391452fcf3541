/*
 * End-to-end tests of the report pages over HTTP through SitioHttp. DatosPaginas2 inserts two
 * workers of company 001 with their earnings, one vacation and vacation balances, plus a web user
 * for worker 9202, and removes them afterwards. The tests post the filter forms, read the PDF with
 * PdfPig or the Excel response as HTML, then strip the formatting. They look for the expected
 * fragments and for a name that must be absent. Other tests cover a blank worker in the
 * certificate, a worker logging in with her own RUT, the vacation query in detail and summary
 * modes, and the previsional request mail written to a drop folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections;
using System.Web.Security;
using Municipalidad.Utils;
using UglyToad.PdfPig;
using Xunit;

namespace Tests
{
    // Enero de la empresa 001 del seed en rem2026, sucursal 903: 9201 Hugo Vera (RUT 9201) y 9202 Irene Zamora (RUT 9202), con los
    // haberes 801 Sueldo base (600.000 y 900.000) y 802 Bono (50.000 y 80.000); 9201 tomo 5 dias de feriado y le quedan 3 de 2025 y 15 + 2 de 2026.
    public class DatosPaginas2 : IDisposable
    {
        public DatosPaginas2()
        {
            // Clears leftovers of an earlier run before inserting, like DatosListados.
            Dispose();
            DatosListados.Sql(@"
insert into Sucursal (IdNumero, Mes, idSucursal, Nombre) values ('001', 1, '903', 'Anexo Vacaciones');
insert into Cargos (IdNumero, Mes, idCargo, Nombre) values ('001', 1, '92', 'Inspector');
insert into Haber (IdNumero, IdHaber, Nombre) values ('001', '801', 'Sueldo base'), ('001', '802', 'Bono');
insert into Trabajador (IdNumero, Mes, IdTrabajador, idSucursal, idCargo, Nombre, Paterno, Rut, Dv, Sexo, FecIng, SueldoBase, ModoSueldo,
    MontoSueldo, TipoContrato, CalculoSueldo) values
    ('001', 1, '9201', '903', '92', 'Hugo', 'Vera', 9201, '1', true, '2015-06-01', 600000, 1, 0, 1, true),
    ('001', 1, '9202', '903', '92', 'Irene', 'Zamora', 9202, '2', false, '2019-09-01', 900000, 1, 0, 1, true);
insert into Liquida (IdNumero, Mes, IdTrabajador, TotalHaberes, TotalRenta, TotalAfectaImpuesto, Liquido) values
    ('001', 1, '9201', 650000, 600000, 600000, 560000), ('001', 1, '9202', 980000, 900000, 900000, 850000);
insert into LiquidaDetalle (IdNumero, Mes, IdTrabajador, Tipo, Linea, IdHaber, Concepto, Total) values
    ('001', 1, '9201', 'H', 1, '801', 'SUELDO BASE', 600000), ('001', 1, '9201', 'H', 2, '802', 'BONO', 50000),
    ('001', 1, '9202', 'H', 1, '801', 'SUELDO BASE', 900000), ('001', 1, '9202', 'H', 2, '802', 'BONO', 80000);
insert into Vacaciones (IdNumero, IdTrabajador, Fecha_desde, Fecha_hasta, Cant_dias) values ('001', '9201', '2026-01-12', '2026-01-16', 5);
insert into VacacionesSaldo (IdNumero, IdTrabajador, Periodo, DiasHabiles, DiasProgreso) values
    ('001', '9201', 2026, 15, 2), ('001', '9201', 2025, 3, 0), ('001', '9202', 2026, 10, 0);");
            // The stored password is the SHA1 hash of "clave" + "sal", with "sal" kept as the
            // salt, so logging in with "clave" is expected to succeed. The user's company list
            // holds only "001".
            Seguridad.EventsController.Controller.GetInstance().AddUsuarioWeb("9202", UtilsTools.ValidateRut(9202), "Irene", "Zamora", "Soto", "", 3, true,
                false, FormsAuthentication.HashPasswordForStoringInConfigFile("clave" + "sal", "SHA1"), "sal", 2, new ArrayList { "001" });
        }

        public void Dispose()
        {
            DatosListados.Sql(@"
delete from Sucursal where IdNumero = '001' and idSucursal = '903'; delete from Cargos where IdNumero = '001' and idCargo = '92';
delete from Haber where IdNumero = '001' and IdHaber in ('801', '802');" + string.Concat(new[] { "Trabajador", "Liquida", "LiquidaDetalle", "Vacaciones", "VacacionesSaldo" }
                .Select(t => "delete from " + t + " where IdNumero = '001' and IdTrabajador in ('9201', '9202');")));
            // The web user lives in the Seguridad database, so it is deleted there through
            // DatosReportes.Sql rather than DatosListados.Sql.
            DatosReportes.Sql("Seguridad", "delete from UsuarioWeb where Rut = '9202';");
        }
    }

    // Certificados, vacaciones, haberes anuales y la solicitud previsional sobre el sitio de start.sh, como el administrador del seed.
    public class PaginasReportes2Tests : IClassFixture<DatosPaginas2>
    {
        const string Correo = "/tmp/gestionsueldos-correo/new";

        /// <summary>
        /// Captures the value attribute of the tag whose name attribute equals campo. It only
        /// matches when value comes before name in the tag, and it yields "" when nothing matches.
        /// </summary>
        static string Valor(string html, string campo)
        {
            return Regex.Match(html, "value=\"([^\"]*)\"[^>]*name=\"" + campo + "\"").Groups[1].Value;
        }

        /// <summary>
        /// Form field names carry the prefix of the user control that holds them.
        /// </summary>
        const string Ano = "FiltroAno1$cboAno", Ini = "FiltroAdmin1$txtTrabajadorIni", Fin = "FiltroAdmin1$txtTrabajadorFin";

        // El PDF (sus lineas, separadas por |: un valor cortado en su celda queda en dos) o la planilla (sus celdas, sin el
        // formulario de la pagina), sin espacios, puntos ni comas.
        [Theory]
        [InlineData("CertificadoSueldos.aspx", "btnMostrar", "CertificaqueelseñorHugoVera|TOTAL600000", "Irene", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12", "txtTrabajadorInicial", "9201", "txtTrabajadorFinal", "9201")]
        [InlineData("CertificadoSueldos.aspx", "btnMostrarExcel", "Enero920111HugoVera", "Irene", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12", "txtTrabajadorInicial", "9201", "txtTrabajadorFinal", "9201")]
        [InlineData("CertificadoAntiguedad.aspx", "btnMostrar", "laSraIreneZamora|el01-09-2019|$900000-mensual|2demarzode2026", "Hugo", "txtTrabajadorIni", "9202", "dtpFecha", "2026-03-02")]
        [InlineData("ListadoVacacionesPendientes.aspx", "btnMostrar", "9201-1HugoVera01-06-2015", "Irene", Ini, "9201", Fin, "9201")]
        [InlineData("ListadoProvisionVacaciones.aspx", "btnMostrar", "9202-2IreneZamora01-09-2019|02-03-2026|10004001400900000420000", "Hugo", Ini, "9202", Fin, "9202", "dtpFecha", "2026-03-02")]
        [InlineData("ListadoProvisionVacaciones.aspx", "btnMostrarExcel", "92022IreneZamora|900000420000", "Hugo", Ini, "9202", Fin, "9202", "dtpFecha", "2026-03-02")]
        [InlineData("ListadoAnualHaberes.aspx", "btnMostrar", "NOMBRE:HugoVera|TOTALGENERAL650000", "Irene", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12", "txtTrabajadorIni", "9201", "txtTrabajadorFin", "9201", "cboHaberIni", "801", "cboHaberFin", "802", "cboTipo", "1")]
        [InlineData("ListadoAnualHaberes.aspx", "btnMostrarExcel", "801Sueldobase9201HugoVeraEnero600000|802Bono9201HugoVeraEnero50000", "Irene", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12", "txtTrabajadorIni", "9201", "txtTrabajadorFin", "9201", "cboHaberIni", "801", "cboHaberFin", "802", "cboTipo", "1")]
        [InlineData("ListadoAnualHaberes.aspx", "btnMostrar", "HABERESPORMES|NOMBRE:Bono|TOTALGENERAL130000", "Sueldo", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12", "txtTrabajadorIni", "9201", "txtTrabajadorFin", "9202", "cboHaberIni", "802", "cboHaberFin", "802", "cboTipo", "2")]
        [InlineData("ListadoAnualHaberes.aspx", "btnMostrarExcel", "802BonoEnero130000", "Sueldo", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12", "txtTrabajadorIni", "9201", "txtTrabajadorFin", "9202", "cboHaberIni", "802", "cboHaberFin", "802", "cboTipo", "2")]
        public void CadaReporteTraeLoQueTomoSuFiltroYNadaMas(string pagina, string boton, string esta, string noEsta, params string[] campos)
        {
            var sitio = SitioHttp.Pagina(pagina);
            // PostBack takes the button's name with "$ctl01" appended, followed by alternating
            // field names and values.
            sitio.PostBack(boton + "$ctl01", campos);
            string texto;
            // For the PDF, words whose first letter's baseline rounds to the same Y form one line,
            // ordered left to right and concatenated. Lines are joined with "|".
            if (boton == "btnMostrar")
                using (PdfDocument doc = PdfDocument.Open(sitio.Bytes))
                    texto = string.Join("|", doc.GetPages().SelectMany(p => p.GetWords().GroupBy(w => Math.Round(w.Letters[0].StartBaseLine.Y))
                        .Select(l => string.Concat(l.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text)))));
            else
            {
                // The Excel answer must be the table alone, without the page's form, before its
                // tags are stripped.
                Assert.DoesNotContain("<form", sitio.Html);
                texto = Regex.Replace(sitio.Html, "<[^>]*>", "");
            }
            // Removes whitespace, dots and commas, so "600.000" becomes "600000" and "Hugo Vera"
            // becomes "HugoVera".
            texto = Regex.Replace(texto, @"[\s.,]", "");
            // Each "|"-separated piece is searched for on its own. For the bonus rows in type 2,
            // 50000 + 80000 gives the expected 130000.
            foreach (string e in esta.Split('|'))
                Assert.Contains(e, texto);
            Assert.DoesNotContain(noEsta, texto);
        }

        [Fact]
        public void UnTrabajadorEnBlancoEnLaPlanillaDelCertificadoDaUnMensaje()
        {
            var sitio = SitioHttp.Pagina("CertificadoSueldos.aspx");
            // Leaving the start worker blank in the Excel certificate must produce an error
            // message rather than a file.
            sitio.PostBack("btnMostrarExcel$ctl01", Ano, "2026", "txtTrabajadorInicial", "", "txtTrabajadorFinal", "9201");
            Assert.Contains("MsgBoxTextoMensaje=\"Error creando el certificado", sitio.Html);
        }

        // La trabajadora 9202 entra con su RUT: cada pagina le muestra su nombre y sus reportes solo sus cifras.
        [Fact]
        public void UnTrabajadorVeSuNombreYSoloSusCifras()
        {
            var sitio = new SitioHttp();
            // Logs in as worker 9202 with the password the fixture stored for her.
            sitio.Ingresar("69123456", "8", "9202", UtilsTools.ValidateRut(9202), "clave");
            // Reads sitio.Bytes on every call, so the text always reflects the latest response,
            // with whitespace removed.
            string Pdf()
            {
                using (PdfDocument doc = PdfDocument.Open(sitio.Bytes))
                    return Regex.Replace(string.Concat(doc.GetPages().Select(p => p.Text)), @"\s", "");
            }
            foreach (string pagina in new[] { "ConsultaVacaciones.aspx", "CertificadoAntiguedad.aspx", "CertificadoSueldos.aspx" })
            {
                sitio.Get("Remuneracion/" + pagina);
                // StartsWith allows the label to carry more text after her name.
                Assert.StartsWith("Irene Zamora", Valor(sitio.Html, "lblTrabajadorIni"));
            }
            // No worker range is posted, yet the certificate must hold only her figures.
            sitio.PostBack("btnMostrar$ctl01", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12");
            Assert.Contains("IreneZamora", Pdf());
            Assert.DoesNotContain("Hugo", Pdf());

            sitio.Get("Remuneracion/ListadoAnualHaberes.aspx");
            sitio.PostBack("btnMostrar$ctl01", Ano, "2026", "cboMesIni", "1", "cboMesFin", "12", "cboHaberIni", "801", "cboHaberFin", "802", "cboTipo", "1");
            Assert.Contains("NOMBRE:IreneZamora", Pdf());
            Assert.DoesNotContain("Hugo", Pdf());
        }

        [Fact]
        public void LaConsultaDeVacacionesMuestraLosDiasDelTrabajadorEnDetalleYResumidos()
        {
            var sitio = SitioHttp.Pagina("ConsultaVacaciones.aspx");
            sitio.PostBack("btnMostrar$ctl01", "cboMesIni", "1", "txtTrabajadorIni", "9201");
            // The pattern allows trailing text after each date inside its cell.
            Assert.Matches("<td>12-01-2026[^<]*</td><td>16-01-2026[^<]*</td><td>5</td>", sitio.Html);
            // In detail mode lblTotal reads "Total Días" and lblTotalDiasHabiles reads 5.
            // lblTotalDiasProgresivos is empty, which leaves the trailing space.
            Assert.Equal("Total Días 5 ", Valor(sitio.Html, "lblTotal") + " " + Valor(sitio.Html, "lblTotalDiasHabiles") + " " + Valor(sitio.Html, "lblTotalDiasProgresivos"));

            sitio.PostBack("btnMostrar$ctl01", "cboMesIni", "1", "txtTrabajadorIni", "9201", "chkResumido", "on");
            Assert.Contains("<td>2025</td><td>3</td><td>0</td>", sitio.Html);
            Assert.Contains("<td>2026</td><td>15</td><td>2</td>", sitio.Html);
            // Summary mode adds the balances: 3 + 15 = 18 working days and 0 + 2 = 2 progressive
            // days.
            Assert.Equal("Total Saldo Días Pendientes 18 2", Valor(sitio.Html, "lblTotal") + " " + Valor(sitio.Html, "lblTotalDiasHabiles") + " " + Valor(sitio.Html, "lblTotalDiasProgresivos"));
        }

        [Fact]
        public void LaSolicitudPrevisionalEnviaUnCorreoConLaEmpresaElUsuarioYElTextoYNoSinAsunto()
        {
            // The Guid makes the body unique, so only this run's mail matches among the files
            // already in the folder.
            string texto = "Solicito el cambio de AFP " + Guid.NewGuid();
            var sitio = SitioHttp.Pagina("SolicitudPrevisional.aspx");
            // An empty subject must be rejected; the Single check below also shows that no mail
            // was written for it.
            sitio.PostBack("btnMostrar$ctl01", "txtAsunto", "", "txtCuerpo", texto);
            Assert.Contains("MsgBoxTextoMensaje=\"El asunto no puede quedar vacío\"", sitio.Html);

            sitio.PostBack("btnMostrar$ctl01", "txtAsunto", "Cambio de AFP", "txtCuerpo", texto);
            Assert.Contains("MsgBoxTextoMensaje=\"El Mensaje ha sido enviado con éxito", sitio.Html);
            // Reads every file in the drop folder and keeps those containing the body text.
            var correos = Directory.GetFiles(Correo).Select(File.ReadAllText).Where(c => c.Contains(texto)).ToList();
            Assert.Single(correos);
            Assert.Contains("Subject: Cambio de AFP", correos[0]);
            Assert.Contains("Nombre Empresa : Ilustre Municipalidad de San Andrés", correos[0]);
            Assert.Contains("Nombre Usuario : Carolina Muñoz Pérez", correos[0]);
        }
    }
}
