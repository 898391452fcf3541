/*
 * Builds each report into a temporary PDF using the same Controller listing call its page uses,
 * then reads the text back with PdfPig. The tests check the company name, the selected workers,
 * group totals and paging. DatosReportes is an xUnit class fixture: it seeds company R08 once for
 * all tests in ReportesTests and deletes it when they finish. Each test fills a report's data
 * sources and hands its CreateReport call to Pdf, which runs it under es-CL and returns each
 * page's text with all whitespace removed. Expected values are therefore formatted with the same
 * culture and formats, then compared in that compact form.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DrateRix.Reportes;
using Login.Remuneracion.Reportes;
using Municipalidad.Utils;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using UglyToad.PdfPig;
using Xunit;

namespace Tests
{
    // Empresa R08 de rem2026 (enero) y de Seguridad: trabajadores 1001 a 1040 de la unidad 01, centro 01 los 20
    // primeros y 02 los demas; el trabajador n gana de sueldo 300.000 + 1.000 n y recibe 269.000 + 1.000 n liquido.
    // 1001, sin pais, ahorra en UF y cotiza en la APV R8 en UTM.
    // Febrero, sin mes abierto: 2001 a 2190 en la unidad 01, centro 01 (Bodega), con un dia pendiente del año cada uno;
    // 2201 en 01, centro 02 (Ventas) y 2301 en U2 (Servicios), centro 02; liquidaciones de 2001, 2201 (con un bono B1 de 15.000)
    // y 2301 (5.000 de impuesto).
    public class DatosReportes : IDisposable
    {
        public DatosReportes()
        {
            // Cleans up first so that leftovers from an interrupted run do not duplicate the
            // inserts below.
            Dispose();
            // For i from 1 to 40, January worker 1000 + i gets base salary 300000 + 1000 i,
            // TotalAfectaImpuesto 249000 + 1000 i, AFP 30000 and liquid pay 269000 + 1000 i, so
            // worker 1003 earns 303000. Centro 01 holds i up to 20. February adds 190 workers in
            // Bodega with one day each for 2026, plus 2201 and 2301, and has Liquida rows only for
            // 2001, 2201 and 2301.
            DatosListados.Sql(@"
insert into Ciudad (Cod_Ciudad, NomCiudad) values ('R8', 'Villa Ocho');
insert into Comuna (Cod_Comuna, NomComuna, Cod_Ciudad) values ('R08', 'Comuna Ocho', 'R8');
insert into Empresa (IdNumero, Mes, RazonSocial, Giro, Direccion, Numero, Comuna, Representante, RutRepresentante, DVRepresentante,
    TextoPieLiquidacion, Cerrado, AbiertoInternet) values
    ('R08', 1, 'Servicios Ocho Ltda', 'Aseo', 'Calle Ocho', '8', 'R08', 'Rosa Ruiz', '12345678', '5', 'Recibo de @EMP @LIQ', true, true);
insert into UnidadNegocio (IdNumero, IdUnidad, Nombre) values ('R08', '01', 'Operaciones');
insert into CentroCosto (IdNumero, idCentro, Nombre) values ('R08', '01', 'Bodega'), ('R08', '02', 'Ventas');
insert into Cargos (IdNumero, Mes, idCargo, Nombre) values ('R08', 1, 'K1', 'Bodeguero');
insert into Afp (Mes, idAfp, Nombre, Abreviado, Dependiente) values (1, 'R8', 'AFP Ocho', 'AO', 10);
insert into Isapre (Mes, IdIsapre, Nombre) values (1, 'R8', 'Isapre Ocho');
insert into Haber (IdNumero, IdHaber, Nombre) values ('R08', '101', 'Sueldo base');
insert into Trabajador (IdNumero, Mes, IdTrabajador, idSucursal, IdUnidad, idCentro, idCargo, idAfp, IdIsapre, Nombre, Paterno,
    Rut, Dv, Sexo, FecIng, SueldoBase, ModoSueldo, MontoSueldo, TipoContrato, CalculoSueldo)
    select 'R08', 1, (1000 + i)::varchar, 'S1', '01', case when i <= 20 then '01' else '02' end, 'K1', 'R8', 'R8', 'Nombre' || i,
        'Apellido', 1000 + i, '0', true, '2020-03-01', 300000 + 1000 * i, 1, 0, 1, true from generate_series(1, 40) i;
insert into Liquida (IdNumero, Mes, IdTrabajador, DiasTrabajados, SueldoBase, TopeRenta, TotalRenta, TotalAfectaImpuesto, TotalHaberes,
    CotizacionAfp, CotizacionSalud, TotalDescuento, Liquido)
    select 'R08', 1, (1000 + i)::varchar, 30, 300000 + 1000 * i, 300000 + 1000 * i, 300000 + 1000 * i, 249000 + 1000 * i,
        320000 + 1000 * i, 30000, 21000, 51000, 269000 + 1000 * i from generate_series(1, 40) i;
insert into LiquidaDetalle (IdNumero, Mes, IdTrabajador, Tipo, Linea, IdHaber, Concepto, Cantidad, Unidad, Valor, Total)
    select 'R08', 1, (1000 + i)::varchar, 'H', 1, '101', 'SUELDO BASE', 30, 'Dias', 300000 + 1000 * i, 300000 + 1000 * i
    from generate_series(1, 40) i;
insert into VacacionesSaldo (IdNumero, IdTrabajador, Periodo, DiasHabiles, DiasProgreso) values
    ('R08', '1001', 2026, 15, 1), ('R08', '1001', 2025, 5, 0), ('R08', '1002', 2026, 10, 0);
insert into Vacaciones (IdNumero, IdTrabajador, Fecha_desde, Fecha_hasta, Cant_dias) values ('R08', '1001', '2026-01-05', '2026-01-09', 5);
update Trabajador set ModoAhorro = 3, ModoApv = 4 where IdNumero = 'R08' and IdTrabajador = '1001';
insert into InstitucionAPV (Mes, idInstitucion, Nombre) values (1, 'R8', 'APV Ocho');
insert into TrabajadorAPV (IdNumero, Mes, IdTrabajador, idInstitucion, MontoCotizacion) values ('R08', 1, '1001', 'R8', 25000);
insert into UnidadNegocio (IdNumero, IdUnidad, Nombre) values ('R08', 'U2', 'Servicios');
insert into Trabajador (IdNumero, Mes, IdTrabajador, idSucursal, IdUnidad, idCentro, Nombre, Paterno, Rut, Dv, FecIng, SueldoBase, TipoContrato, CalculoSueldo)
    select 'R08', 2, (2000 + i)::varchar, 'S1', '01', '01', 'Nombre' || i, 'Bodega', 2000 + i, '0', '2020-03-01', 300000, 1, true from generate_series(1, 190) i;
insert into Trabajador (IdNumero, Mes, IdTrabajador, idSucursal, IdUnidad, idCentro, Nombre, Paterno, Rut, Dv, FecIng, SueldoBase, TipoContrato, CalculoSueldo) values
    ('R08', 2, '2201', 'S1', '01', '02', 'Nombre2201', 'Ventas', 2201, '0', '2020-03-01', 400000, 1, true),
    ('R08', 2, '2301', 'S1', 'U2', '02', 'Nombre2301', 'Ventas', 2301, '0', '2020-03-01', 500000, 1, true);
insert into VacacionesSaldo (IdNumero, IdTrabajador, Periodo, DiasHabiles, DiasProgreso)
    select 'R08', (2000 + i)::varchar, 2026, 1, 0 from generate_series(1, 190) i;
insert into VacacionesSaldo (IdNumero, IdTrabajador, Periodo, DiasHabiles, DiasProgreso) values ('R08', '2201', 2025, 5, 0), ('R08', '2301', 2024, 3, 0);
insert into Haber (IdNumero, IdHaber, Nombre) values ('R08', 'B1', 'Bono');
insert into LiquidaDetalle (IdNumero, Mes, IdTrabajador, Tipo, Linea, IdHaber, Concepto, Cantidad, Unidad, Valor, Total) values
    ('R08', 2, '2201', 'H', 1, 'B1', 'BONO', 1, '', 15000, 15000);
insert into Liquida (IdNumero, Mes, IdTrabajador, DiasTrabajados, SueldoBase, TopeRenta, TotalRenta, TotalHaberes, Impuesto, TotalDescuento, Liquido) values
    ('R08', 2, '2001', 30, 300000, 300000, 300000, 300000, 0, 30000, 270000),
    ('R08', 2, '2201', 30, 400000, 400000, 400000, 400000, 0, 40000, 360000),
    ('R08', 2, '2301', 30, 500000, 500000, 500000, 500000, 5000, 55000, 445000);");
            // The Seguridad company and its single year go through this class's own Sql with a
            // named connection, while the data above goes through DatosListados.Sql.
            Sql("Seguridad", "insert into Empresa (idCodEmpresa, idSistema, Rut, DV, Logo) values ('R08', 2, 76111222, '4', 'Servicios Ocho');" +
                "insert into EmpresaAno (idCodEmpresa, idSistema, Ano) values ('R08', 2, 2026);");
        }

        /// <summary>
        /// Runs the whole batch as one non-query command on a new connection from the named
        /// connection string, and closes the connection even if the command throws.
        /// </summary>
        public static void Sql(string conexion, string sql)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings[conexion].ConnectionString))
            {
                cn.Open();
                new SqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Issues one delete per table keyed on IdNumero R08, then deletes the shared rows by
            // their own codes, removing Comuna before the Ciudad whose code it stores.
            DatosListados.Sql(string.Concat(new[] { "Empresa", "UnidadNegocio", "CentroCosto", "Cargos", "Haber", "Trabajador", "Liquida",
                "LiquidaDetalle", "Vacaciones", "VacacionesSaldo", "TrabajadorAPV" }.Select(t => "delete from " + t + " where IdNumero = 'R08';")) +
                "delete from Afp where idAfp = 'R8'; delete from Isapre where IdIsapre = 'R8'; delete from Comuna where Cod_Comuna = 'R08';" +
                "delete from InstitucionAPV where idInstitucion = 'R8';" +
                "delete from Ciudad where Cod_Ciudad = 'R8';");
            // The year rows are deleted before the company row they belong to.
            Sql("Seguridad", "delete from EmpresaAno where idCodEmpresa = 'R08'; delete from Empresa where idCodEmpresa = 'R08';");
        }
    }

    // Cada reporte llamado como lo llama su pagina escribe un PDF con la empresa, los trabajadores elegidos y sus totales.
    public class ReportesTests : IClassFixture<DatosReportes>
    {
        const int Ano = 2026;
        const string Emp = "R08";
        /// <summary>
        /// c is static, so one Controller serves every test. dsEmp and dsGral are instance fields,
        /// and xUnit creates a new instance for each test, so they are read again for every test.
        /// </summary>
        static readonly Controller c = Controller.GetInstance();
        readonly DSEmpresa dsEmp = c.GetEmpresa(Emp, 1, Ano);
        readonly DSEmpresaGeneral dsGral = c.GetEmpresaGeneral(Emp, 2);
        /// <summary>
        /// Chilean culture groups thousands with dots and uses a comma for decimals. For example,
        /// 303000 formatted with "##,0" gives 303.000. Every expected number in these tests is
        /// built with it.
        /// </summary>
        static readonly CultureInfo CL = new CultureInfo("es-CL");

        // Escribe el PDF (con la cultura chilena del sitio) y devuelve el texto de cada pagina, sin espacios
        static string[] Pdf(Action<string> crear)
        {
            // The thread culture is saved here so that finally can restore it; the report itself
            // is written under es-CL.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // GetTempFileName creates an empty file with a unique name for the report to write to.
            // finally deletes it even when the report or the PDF read throws.
            string archivo = Path.GetTempFileName();
            try
            {
                Thread.CurrentThread.CurrentCulture = CL;
                crear(archivo);
                // Each page's text is compacted with Plano before the document is disposed.
                using (PdfDocument doc = PdfDocument.Open(archivo))
                    return doc.GetPages().Select(p => Plano(p.Text)).ToArray();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
                File.Delete(archivo);
            }
        }

        static string Plano(string texto)
        {
            // "\s" matches spaces, tabs and line breaks, so text split across lines still matches.
            // For example, "SON : X PESOS" becomes "SON:XPESOS".
            return Regex.Replace(texto, @"\s", "");
        }

        /// <summary>
        /// Liquid pay seeded for January worker 1000 + n. For example, Liquido(1) is 270000.
        /// </summary>
        static int Liquido(int n) { return 269000 + 1000 * n; }

        [Fact]
        public void LiquidacionDeCadaTrabajadorConSuLiquidoEnPalabras()
        {
            // Only the worker bounds 1001 to 1002 are set; every other filter stays empty.
            string[] paginas = Pdf(f => new rptLiquidacion { Ano = Ano, Mes = "Enero", TextoPie = "", FileOut = f, DataSourceEmpresa = dsEmp,
                DataSourceEmpresaGeneral = dsGral, DataSource = c.GetListadoLiquidaciones(Emp, 1, "", "", "1001", "1002", "", "", "", "", Ano) }.CreateReport());

            // Expects one page per liquidation.
            Assert.Equal(2, paginas.Length);
            for (int n = 1; n <= 2; n++)
            {
                Assert.Contains("ServiciosOchoLtda", paginas[n - 1]);
                Assert.Contains("Nombre" + n + "Apellido", paginas[n - 1]);
                // The amount in words comes from the same NumPalabra helper and is compacted the
                // same way as the page text.
                Assert.Contains(Plano("SON : " + UtilsTools.NumPalabra(Liquido(n)) + " PESOS"), paginas[n - 1]);
            }
            // Worker 1003 is outside the range and must not appear on any page.
            Assert.DoesNotContain("Nombre3Apellido", string.Concat(paginas));
        }

        [Fact]
        public void LibroConTotalesYSuEncabezadoEnCadaPagina()
        {
            DSLibroRemuneraciones ds = c.GetListadoLibroRemuneracion(Emp, 1, "", "", "", "", "", "", 1, "", "", Ano);
            string[] paginas = Pdf(f => new rptLibroRemuneracion { FileOut = f, Mes = "Enero", Ano = Ano, DataSourceEmpresa = dsEmp,
                DataSourceEmpresaGeneral = dsGral, DataSource = ds, UserName = "admin" }.CreateReport(false));

            // All 40 January workers have a Liquida row.
            Assert.Equal(40, ds.LibroRemuneracion.Count);
            // Two or more pages show that the title and the column header must repeat, and that
            // the second page prints its own number.
            Assert.True(paginas.Length >= 2);
            Assert.All(paginas, p => Assert.Contains("LIBRODEREMUNERACIONES", p));
            Assert.All(paginas, p => Assert.Contains("TOT.IMPON", p));
            Assert.Contains("Página:2", paginas[1]);
            // The sum of 269000 + 1000 n for n from 1 to 40 is 40 × 269000 + 1000 × 820 =
            // 11.580.000. Each value is cast to long before summing.
            string total = Enumerable.Range(1, 40).Sum(n => (long)Liquido(n)).ToString("##,0", CL);
            Assert.Contains("40Persona(s)", paginas.Last());
            Assert.Contains(total, paginas.Last());
        }

        [Fact]
        public void ResumenesDeLosTrabajadoresElegidos()
        {
            string[] rem = Pdf(f => new rptResumenRemuneracion { FileOut = f, Ano = Ano, Mes = "Enero", DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetListadoResumenRemuneracion(Emp, 1, "", "", "1001", "1010", "", "", 1, "", "", Ano), UserName = "admin" }.CreateReport());
            string[] prev = Pdf(f => new rptResumenPrevisional { FileOut = f, Ano = Ano, Mes = "Enero", DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetListadoResumenPrevisional(Emp, 1, "", "", "1001", "1010", "", "", 1, "", "", Ano), UserName = "admin" }.CreateReport());

            Assert.Contains("ServiciosOchoLtda", rem[0]);
            // Workers 1001 to 1010 give 10 × 269000 + 1000 × 55 = 2.745.000, which must directly
            // follow the label.
            Assert.Contains("LIQUIDOAPAGAR" + Enumerable.Range(1, 10).Sum(Liquido).ToString("##,0", CL), rem[0]);
            Assert.Contains("ServiciosOchoLtda", prev[0]);
            // Ten workers sit under the single AFP, each with a 30000 contribution, for a total of
            // 300.000.
            Assert.Contains("TOTALA.F.P.10", prev[0]);
            Assert.Contains((10 * 30000).ToString("#,##0", CL), prev[0]);
            Assert.Contains("TOTALISAPRE10", prev[0]);
        }

        [Fact]
        public void LibroYResumenPrevisionalDeUnRangoSinTrabajadores()
        {
            // Code 2999 matches no January worker, yet each report must still come out as exactly
            // one page carrying its title.
            string[] libro = Pdf(f => new rptLibroRemuneracion { FileOut = f, Mes = "Enero", Ano = Ano, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetListadoLibroRemuneracion(Emp, 1, "", "", "2999", "2999", "", "", 1, "", "", Ano), UserName = "admin" }.CreateReport(false));
            string[] prev = Pdf(f => new rptResumenPrevisional { FileOut = f, Ano = Ano, Mes = "Enero", DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetListadoResumenPrevisional(Emp, 1, "", "", "2999", "2999", "", "", 1, "", "", Ano), UserName = "admin" }.CreateReport());

            Assert.Contains("LIBRODEREMUNERACIONES", Assert.Single(libro));
            Assert.Contains("RESUMENPREVISIONAL", Assert.Single(prev));
        }

        [Fact]
        public void ResumenPrevisionalSinLasMarcasDeSinValorEnSuTotal()
        {
            DSResumenPrevisional ds = new DSResumenPrevisional();
            // The first row carries -1 where the second carries 2000, and the test expects that -1
            // to stay out of the column total.
            ds.ResumenPrevisional.AddResumenPrevisionalRow(1, "AFP Ocho", 1, 10, 300000, 30000, 0, 0, -1, 30000);
            ds.ResumenPrevisional.AddResumenPrevisionalRow(1, "AFP Nueve", 1, 10, 300000, 30000, 0, 0, 2000, 32000);
            string[] prev = Pdf(f => new rptResumenPrevisional { FileOut = f, Ano = Ano, Mes = "Enero", DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = ds, UserName = "admin" }.CreateReport());

            // Summing both rows gives 600000, 60000 and 30000 + 32000 = 62000 in the last column.
            // The fifth column must total 2000, not 1999, so the -1 is skipped.
            Assert.Contains("TOTALA.F.P.2" + string.Concat(new[] { 600000, 60000, 0, 0, 2000, 62000 }.Select(x => x.ToString("#,##0", CL))), prev[0]);
        }

        [Fact]
        public void CertificadosDeSueldoYDeAntiguedad()
        {
            // Rut bounds are numbers here and the months run from 1 to 12, though only January has
            // data.
            string[] sueldos = Pdf(f => new rptCertificadoSueldos { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral, Ano = Ano,
                DataSource = c.GetCertificadoSueldo(Emp, 1001, 1002, 1, 12, Ano), UserName = "admin" }.CreateReport());
            DSTrabajador trabajador = c.GetTrabajador(Emp, 1, "1003", Ano);
            string[] antiguedad = Pdf(f => new rptCertificadoAntiguedad { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetTrabajadorBrowse(Emp, 1, "01", "01", Ano), DataSourceTrabajador = trabajador, Fecha = new DateTime(2026, 3, 2), Ano = Ano }.CreateReport());

            // Expects one certificate page per worker.
            Assert.Equal(2, sueldos.Length);
            for (int n = 1; n <= 2; n++)
            {
                Assert.Contains("ServiciosOchoLtda,Certificaqueelseñor" + "Nombre" + n + "Apellido", sueldos[n - 1]);
                // The certified total is TotalAfectaImpuesto, 249000 + 1000 n, for example 250.000
                // for worker 1001.
                Assert.Contains("TOTAL" + (249000 + 1000 * n).ToString("##,0", CL), sueldos[n - 1]);
                // The representative's name and rut 12345678-5 come from the Empresa row, printed
                // with thousand dots.
                Assert.Contains("RosaRuiz12.345.678-5", sueldos[n - 1]);
            }
            // The name, cargo K1 and salary are read from worker 1003, whose salary is 300000 +
            // 3000 = 303000.
            Assert.Contains("certificaqueelSr.Nombre3Apellido", antiguedad[0]);
            Assert.Contains("desempeñandosecomoBodeguero", antiguedad[0]);
            Assert.Contains("de$303.000.-mensual", antiguedad[0]);
        }

        [Fact]
        public void HaberesAnualesPorMesYPorTrabajador()
        {
            // Workers 1001 to 1003 and haber 101 only, over the whole year.
            string[] porMes = Pdf(f => new rptListadoAnualHaberes { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral, Ano = Ano,
                DataSource = c.GetListadoAnualHaberPorMes(Emp, "1001", "1003", "101", "101", 1, 12, Ano), UserName = "admin" }.CreateReport());
            string[] porTrabajador = Pdf(f => new rptListadoAnualHaberesTrabajador { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                Ano = Ano, DataSource = c.GetListadoAnualHaberPorTrabajador(Emp, "1001", "1003", "101", "101", 1, 12, Ano), UserName = "admin" }.CreateReport());

            // Only January has detail rows, so the year total is the three base salaries: 301000 +
            // 302000 + 303000 = 906.000.
            string total = (301000 + 302000 + 303000).ToString("##,0", CL);
            Assert.Contains("EMPRESA:ServiciosOchoLtda", porMes[0]);
            Assert.Contains("TOTALHABER:" + total, porMes[0]);
            Assert.Contains("TOTALGENERAL" + total, porMes[0]);
            Assert.Contains("EMPRESA:ServiciosOchoLtda", porTrabajador[0]);
            Assert.Contains("NOMBRE:Nombre2Apellido", porTrabajador[0]);
            // Worker 1002's total is its single January amount, 302.000, and 1004 lies outside the
            // range.
            Assert.Contains("TOTALTRABAJADOR:" + 302000.ToString("##,0", CL), porTrabajador[0]);
            Assert.Contains("TOTALGENERAL" + total, porTrabajador[0]);
            Assert.DoesNotContain("Nombre4Apellido", porTrabajador[0]);
        }

        [Fact]
        public void HaberesAnualesDeUnHaberConLetras()
        {
            // B1 contains a letter, so the haber bounds must work as text codes. Only 2201 has B1,
            // in February, for 15000.
            string[] porMes = Pdf(f => new rptListadoAnualHaberes { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral, Ano = Ano,
                DataSource = c.GetListadoAnualHaberPorMes(Emp, "2201", "2201", "B1", "B1", 1, 12, Ano), UserName = "admin" }.CreateReport());

            Assert.Contains("TOTALHABER:" + 15000.ToString("##,0", CL), porMes[0]);
        }

        [Fact]
        public void VacacionesPendientesYSuProvision()
        {
            // The month comes from LastMonthActive rather than being fixed.
            int mes = c.LastMonthActive(Emp, Ano);
            string[] pendientes = Pdf(f => new rptListadoVacacionesPendientes { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetListadoVacacionesPendientes(Emp, mes, "", "", "1001", "1002", "", "", "", "", 1, DateTime.Now, Ano), UserName = "admin" }.CreateReport(Ano));
            DSListadoProvisionVacaciones ds = c.GetListadoProvisionVacaciones(Emp, mes, "", "", "1001", "1002", "", "", "", "", 1, DateTime.Now, new DateTime(2026, 3, 2), Ano);
            string[] provision = Pdf(f => new rptListadoProvisionVacaciones { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = ds, UserName = "admin" }.CreateReport("02-03-2026"));

            Assert.Contains("ServiciosOchoLtda", pendientes[0]);
            Assert.Contains("Nombre1Apellido", pendientes[0]);
            Assert.Contains("Nombre2Apellido", pendientes[0]);
            // Totals for 1001 and 1002, each formatted with "N" under es-CL to two decimals, so 5
            // becomes 5,00.
            Assert.Contains("TOTALGENERAL" + string.Concat(new[] { 5.0, 0, 5, 26, 31 }.Select(d => d.ToString("N", CL))), pendientes[0]);
            Assert.Contains("Nombre2Apellido", provision[0]);
            Assert.Contains("TOTALGENERAL", provision[0]);
            // Salaries 301000 + 302000 = 603.000 are followed by the provision total. That total
            // is summed from the same dataset with DataTable.Compute, so the check does not depend
            // on how the provision is calculated.
            Assert.Contains((301000 + 302000).ToString("##,0", CL) + ((double)ds.ListadoProvisionVacaciones.Compute("SUM(TotalProvision)", "")).ToString("##,0", CL), provision[0]);
        }

        [Fact]
        public void VacacionesPendientesYProvisionConTotalesDeCadaGrupo()
        {
            // February with no worker bounds covers 192 workers, which spans several pages.
            string[] paginas = Pdf(f => new rptListadoVacacionesPendientes { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetListadoVacacionesPendientes(Emp, 2, "", "", "", "", "", "", "", "", 1, DateTime.Now, Ano), UserName = "admin" }.CreateReport(Ano));
            string texto = string.Concat(paginas);
            DSListadoProvisionVacaciones ds = c.GetListadoProvisionVacaciones(Emp, 2, "", "", "2201", "2301", "", "", "", "", 1, DateTime.Now, new DateTime(2026, 3, 2), Ano);
            string provision = string.Concat(Pdf(f => new rptListadoProvisionVacaciones { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = ds, UserName = "admin" }.CreateReport("02-03-2026")));

            // Group lines nest centros inside unidades. Operaciones (unit 01) adds 190 workers
            // with one 2026 day each to 2201's 5 days of 2025: 5 + 190 = 195.
            Assert.Contains("TOTALOperaciones" + N(0, 0, 5, 190, 195), texto);
            Assert.Contains("TOTALServicios" + N(0, 3, 0, 0, 3), texto);
            // Ventas appears twice, once under unit 01 for 2201 and once under U2 for 2301, and
            // each has its own totals.
            Assert.Contains("TOTALVentas" + N(0, 0, 5, 0, 5), texto);
            Assert.Contains("TOTALVentas" + N(0, 3, 0, 0, 3), texto);
            // Every page must carry exactly its own number, in sequence from 1.
            Assert.Equal(Enumerable.Range(1, paginas.Length).Select(n => "Página:" + n), paginas.Select(p => Regex.Match(p, @"Página:\d+").Value));
            // Each Ventas group holds one worker, so its total line must equal that worker's row,
            // with total days equal to hábiles plus inhábiles.
            foreach (DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow r in new[] { ds.ListadoProvisionVacaciones[0], ds.ListadoProvisionVacaciones[1] })
                Assert.Contains("TOTALVentas" + N(r.TotDiaDevHab, r.TotDiasDevInh, r.TotDiaDevHab + r.TotDiasDevInh) + r.TotSueldo.ToString("##,0", CL)
                    + r.TotalProvision.ToString("##,0", CL), provision);
        }

        /// <summary>
        /// Formats each value with "N" under es-CL and joins them. For example, N(0, 3) gives
        /// "0,003,00".
        /// </summary>
        static string N(params double[] d) { return string.Concat(d.Select(x => x.ToString("N", CL))); }

        [Fact]
        public void ProvisionDeUnTrabajadorConDosFilas()
        {
            DSListadoProvisionVacaciones ds = c.GetListadoProvisionVacaciones(Emp, 1, "", "", "1002", "1002", "", "", "", "", 1, DateTime.Now, new DateTime(2026, 3, 2), Ano);
            DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow r = ds.ListadoProvisionVacaciones[0];
            // ImportRow adds a copy of the same row, so one worker has two rows.
            ds.ListadoProvisionVacaciones.ImportRow(r);
            string provision = string.Concat(Pdf(f => new rptListadoProvisionVacaciones { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = ds, UserName = "admin" }.CreateReport("02-03-2026")));

            // The group total doubles the days and the provision but shows the salary only once.
            Assert.Contains(N(2 * (r.TotDiaDevHab + r.TotDiasDevInh)) + r.TotSueldo.ToString("##,0", CL) + (2 * r.TotalProvision).ToString("##,0", CL), provision);
        }

        [Fact]
        public void LibroConTotalesDeCadaCentroYUnidad()
        {
            // February has Liquida rows only for 2001, 2201 and 2301.
            string texto = string.Concat(Pdf(f => new rptLibroRemuneracion { FileOut = f, Mes = "Febrero", Ano = Ano, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral,
                DataSource = c.GetListadoLibroRemuneracion(Emp, 2, "", "", "", "", "", "", 1, "", "", Ano), UserName = "admin" }.CreateReport(false)));

            // These two lines are the single-person groups for 2201 and 2301.
            Assert.Contains(PieLibro(1, 400000, 0, 40000, 360000), texto);
            Assert.Contains(PieLibro(1, 500000, 5000, 55000, 445000), texto);
            // Covers all three liquidations: haberes 300000 + 400000 + 500000 = 1.200.000,
            // discounts 30000 + 40000 + 55000 = 125000, and liquid 270000 + 360000 + 445000 =
            // 1.075.000.
            Assert.Contains(PieLibro(3, 1200000, 5000, 125000, 1075000), texto);
        }

        // Segunda linea del pie de un grupo del libro (sin imponible, cargas, afecto ni salud)
        static string PieLibro(int personas, int haberes, int impuesto, int descuentos, int liquido)
        {
            // The skipped columns print 0, so each pair of them appears as "00" in the compacted
            // text.
            return personas + "Persona(s)00" + haberes.ToString("##,0", CL) + "00" + string.Concat(new[] { impuesto, descuentos, liquido }.Select(x => x.ToString("##,0", CL)));
        }

        [Fact]
        public void ImpuestoUnicoDelAnoYFichaDelTrabajador()
        {
            // Workers 1001 to 1040 over the year.
            string[] impuesto = Pdf(f => new rptImpuestoUnico { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral, Ano = Ano,
                DataSource = c.GetListadoImpuestoUnico(Emp, "1001", "1040", Ano), UserName = "admin" }.CreateReport());
            string[] ficha = Pdf(f => new rptFichaTrabajador { FileOut = f, DataSourceEmpresa = dsEmp, DataSourceEmpresaGeneral = dsGral, Ano = Ano,
                DataSourceTrabajador = c.GetTrabajador(Emp, 1, "1001", Ano) }.CreateReport());

            Assert.Contains("EMPRESA:ServiciosOchoLtda", impuesto[0]);
            // The sum of 249000 + 1000 n for n from 1 to 40 is 40 × 249000 + 820000 = 10.780.000.
            Assert.Contains("Totales" + 10780000.ToString("##,0", CL), impuesto[0]);
            Assert.Contains("FICHADELTRABAJADOR", ficha[0]);
            Assert.Contains("NombreCompletoNombre1Apellido", ficha[0]);
            Assert.Contains("CargoK1Bodeguero", ficha[0]);
            // Worker 1001 was seeded without a country.
            Assert.Contains("PaisOrigenEsExtranjero", ficha[0]);
            // The ahorro and APV lines may fall on a later page, so these checks search the joined
            // text. Worker 1001 has ModoAhorro 3, ModoApv 4 and a 25000 contribution to R8.
            Assert.Contains("ModoAhorroUF", string.Concat(ficha));
            Assert.Contains("R8APVOchoUTM" + 25000.ToString("##,0", CL), string.Concat(ficha));
        }
    }
}
