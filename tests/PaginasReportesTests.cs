/*
 * Tests the report pages of company 001 over HTTP, using data from DatosPaginas. January has three
 * workers spread over two branches, units, cost centres and AFPs. February is closed but not open
 * for internet. Mostrar posts a month, the year 2026 and one filter range. The tests check that
 * the PDF, the Excel answer or the search list includes the filtered workers and excludes the
 * others, and that February brings up the warning. The assembly attribute turns off parallel runs
 * because all the classes share one site and one company.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using UglyToad.PdfPig;
using Xunit;

// Las pruebas del sitio comparten el sitio y la empresa 001 del seed: las clases corren una tras otra.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
namespace Tests
{
    // Cifras de enero de la empresa 001 del seed en rem2026: 9101 Pamela Quiroz (sucursal 001, unidad 901, centro 9001, AFP Nueve A),
    // 9102 Renato Salas (001, 901, 9002, AFP Nueve A) y 9103 Teresa Ulloa (902, 902, 9002, AFP Nueve C); febrero cerrado y no abierto para internet.
    public class DatosPaginas : IDisposable
    {
        public DatosPaginas()
        {
            // Clears leftovers of an earlier run first, so the inserts start from a known state.
            Dispose();
            // The February row has Cerrado true and AbiertoInternet false, which is the case the
            // warning test needs.
            DatosListados.Sql(@"
insert into Empresa (IdNumero, Mes, RazonSocial, Cerrado, AbiertoInternet) values ('001', 2, 'Ilustre Municipalidad de San Andrés', true, false);
insert into Sucursal (IdNumero, Mes, idSucursal, Nombre) values ('001', 1, '902', 'Anexo Nueve');
insert into Afp (Mes, idAfp, Nombre, Abreviado) values (1, '9A', 'AFP Nueve A', '9A'), (1, '9C', 'AFP Nueve C', '9C');
insert into Trabajador (IdNumero, Mes, IdTrabajador, idSucursal, IdUnidad, idCentro, idAfp, Nombre, Paterno, Rut, Dv, FecIng) values
    ('001', 1, '9101', '001', '901', '9001', '9A', 'Pamela', 'Quiroz', 9101, '1', '2020-03-01'),
    ('001', 1, '9102', '001', '901', '9002', '9A', 'Renato', 'Salas', 9102, '2', '2020-03-01'),
    ('001', 1, '9103', '902', '902', '9002', '9C', 'Teresa', 'Ulloa', 9103, '3', '2020-03-01');
insert into Liquida (IdNumero, Mes, IdTrabajador, TotalHaberes, TotalDescuento, Liquido, CotizacionAfp) values
    ('001', 1, '9101', 150000, 20000, 130000, 15000), ('001', 1, '9102', 250000, 30000, 220000, 25000), ('001', 1, '9103', 470000, 50000, 420000, 47000);
insert into LiquidaDetalle (IdNumero, Mes, IdTrabajador, Tipo, Linea, Concepto, Total) values
    ('001', 1, '9101', 'H', 1, 'SUELDO BASE', 150000), ('001', 1, '9102', 'H', 1, 'SUELDO BASE', 250000), ('001', 1, '9103', 'H', 1, 'SUELDO BASE', 470000);");
        }

        public void Dispose()
        {
            DatosListados.Sql(@"
delete from Empresa where IdNumero = '001' and Mes = 2; delete from Sucursal where IdNumero = '001' and idSucursal = '902';
delete from Afp where idAfp in ('9A', '9C');" + string.Concat(new[] { "Trabajador", "Liquida", "LiquidaDetalle" }
                .Select(t => "delete from " + t + " where IdNumero = '001' and IdTrabajador in ('9101', '9102', '9103');")));
        }
    }

    // Las paginas de reportes sobre el sitio de start.sh, como el administrador del seed con su sucursal elegida.
    public class PaginasReportesTests : IClassFixture<DatosPaginas>
    {
        /// <summary>
        /// Must match, character for character, the text the pages put into MsgBoxTextoMensaje.
        /// </summary>
        const string MesNoAbierto = "El mes debe estar cerrado y abierto para internet antes de ver esta información";

        // Mostrar (o Excel) con el mes y año dados y un rango del filtro; los demas rangos quedan abiertos.
        static SitioHttp Mostrar(string pagina, string boton, string mes, string campo, string ini, string fin)
        {
            var sitio = SitioHttp.Pagina(pagina);
            // Field names are built from campo, so "Sucursal" gives FiltroAdmin1$txtSucursalIni
            // and FiltroAdmin1$txtSucursalFin.
            sitio.PostBack(boton + "$ctl01", "FiltroMesAno1$cboMes", mes, "FiltroMesAno1$cboAno", "2026",
                "FiltroAdmin1$txt" + campo + "Ini", ini, "FiltroAdmin1$txt" + campo + "Fin", fin);
            return sitio;
        }

        /// <summary>
        /// Branch 001 holds 9101 and 9102, whose liquidos are 130000 + 220000 = 350000. All three
        /// workers would total 770000, which therefore must not appear. Cost centre 9002 holds
        /// Renato and Teresa but not Pamela.
        /// </summary>
        [Theory]
        [InlineData("Liquidaciones.aspx", "Sucursal", "902", "TeresaUlloa", "PamelaQuiroz")]
        [InlineData("LibroRemuneraciones.aspx", "Costo", "9002", "RenatoSalas", "PamelaQuiroz")]
        [InlineData("ResumenRemuneracion.aspx", "Sucursal", "001", "LIQUIDOAPAGAR350000", "LIQUIDOAPAGAR770000")]
        [InlineData("ResumenPrevisional.aspx", "Trabajador", "9103", "AFPNueveC", "AFPNueveA")]
        public void MostrarDaElPdfDeLosTrabajadoresDelFiltro(string pagina, string campo, string codigo, string esta, string noEsta)
        {
            var sitio = Mostrar(pagina, "btnMostrar", "1", campo, codigo, codigo);
            // The answer must come from PreviewPDF.aspx, not from the report page itself.
            Assert.Equal("/Remuneracion/PreviewPDF.aspx", sitio.Url.AbsolutePath);
            string texto;
            using (PdfDocument doc = PdfDocument.Open(sitio.Bytes))
                texto = Regex.Replace(string.Concat(doc.GetPages().Select(p => p.Text)), @"[\s.,]", "");
            Assert.Contains(esta, texto);
            Assert.DoesNotContain(noEsta, texto);
        }

        [Fact]
        public void ElExcelDelLibroTraeSoloLosTrabajadoresDelFiltro()
        {
            var sitio = Mostrar("LibroRemuneraciones.aspx", "btnMostrarExcel", "1", "Costo", "9002", "9002");
            Assert.Contains("<td>Renato Salas</td>", sitio.Html);
            Assert.Contains("<td>Teresa Ulloa</td>", sitio.Html);
            Assert.DoesNotContain("Pamela", sitio.Html);
            // The Excel answer must hold the table alone, without the page's form.
            Assert.DoesNotContain("<form", sitio.Html);
        }

        [Fact]
        public void UnMesNoAbiertoParaInternetMuestraElAviso()
        {
            foreach (string pagina in new[] { "Liquidaciones.aspx", "ResumenRemuneracion.aspx", "ResumenPrevisional.aspx" })
            {
                // February with open ranges must stay on the report page and show the warning
                // instead of a PDF.
                var sitio = Mostrar(pagina, "btnMostrar", "2", "Sucursal", "", "");
                Assert.Equal("/Remuneracion/" + pagina, sitio.Url.AbsolutePath);
                Assert.Contains("MsgBoxTextoMensaje=\"" + MesNoAbierto + "\"", sitio.Html);
            }
        }

        [Fact]
        public void LaBusquedaListaLosTrabajadoresDeLasSucursalesYFiltraPorNombre()
        {
            // The query string selects the search type and the branch range 001 to 001, so 9103,
            // in branch 902, must not be listed.
            var sitio = SitioHttp.Pagina("Busqueda.aspx?TypeBusqueda=TrabajadorIni&Ano=2026&SucursalIni=001&SucursalFin=001");
            // Decoding lets the expected SelectItem calls be matched with literal quotes whatever
            // encoding the markup uses.
            string html = WebUtility.HtmlDecode(sitio.Html);
            Assert.Contains("SelectItem('TrabajadorIni','9101', 'Pamela')", html);
            Assert.Contains("SelectItem('TrabajadorIni','9102', 'Renato')", html);
            Assert.DoesNotContain("'9103'", html);

            // The name filter "Ren" keeps Renato and drops Pamela.
            sitio.PostBack("btnMostrar$ctl01", "txtNombre", "Ren");
            html = WebUtility.HtmlDecode(sitio.Html);
            Assert.Contains("SelectItem('TrabajadorIni','9102', 'Renato')", html);
            Assert.DoesNotContain("'9101'", html);
        }
    }
}
