/*
 * Checks the controller's remuneration listings against a small fixed data set for company L06.
 * DatosListados is shared by every test in ListadosTests through IClassFixture. It clears and
 * inserts the rows once before the tests and deletes them afterwards. Each listing is wrapped in a
 * delegate that takes a range start and end and reduces the result to one string. That lets a
 * single theory compare a range that picks some workers with the 40 to 50 range, which picks none.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using Xunit;

namespace Tests
{
    // Cifras de remuneraciones de la empresa L06 en rem2026, enero: trabajadores 11 (S1, U1, C1), 22 (S1, U1, C2)
    // y 33 (S2, U2, C2); el RUT de cada uno es su codigo.
    public class DatosListados : IDisposable
    {
        /// <summary>
        /// Runs a batch of semicolon-separated statements in one ExecuteNonQuery, on a new
        /// connection built from the Remuneraciones connection string. The other fixtures seed
        /// their data through this method too.
        /// </summary>
        public static void Sql(string sql)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["Remuneraciones"].ConnectionString))
            {
                cn.Open();
                new SqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        public DatosListados()
        {
            // Deleting first means the inserts start from the same state even when an earlier run
            // ended without Dispose.
            Dispose();
            // Worker 22 has a null Isapre. Only worker 11 has a bank account, a vacation and
            // balances. Liquido is 900, 1800 and 3600, and the taxable amount is 800, 1600 and
            // 3200.
            Sql(@"
insert into Empresa (IdNumero, Mes, RazonSocial, Cerrado, AbiertoInternet) values ('L06', 1, 'Prueba', true, true);
insert into UnidadNegocio (IdNumero, IdUnidad, Nombre) values ('L06', 'U1', 'Uno'), ('L06', 'U2', 'Dos');
insert into CentroCosto (IdNumero, idCentro, Nombre) values ('L06', 'C1', 'Uno'), ('L06', 'C2', 'Dos');
insert into Afp (Mes, idAfp, Nombre, Abreviado) values (1, 'L6', 'AFP L6', 'L6');
insert into Isapre (Mes, IdIsapre, Nombre) values (1, 'L6', 'ISAPRE L6');
insert into Banco (idBanco, Nombre) values ('L6', 'Banco L6');
insert into Haber (IdNumero, IdHaber, Nombre) values ('L06', 'H1', 'Sueldo');
insert into Trabajador (IdNumero, Mes, IdTrabajador, idSucursal, IdUnidad, idCentro, idAfp, IdIsapre, Nombre, Rut, Dv, SueldoBase) values
    ('L06', 1, '11', 'S1', 'U1', 'C1', 'L6', 'L6', 'Ana', 11, '1', 300000), ('L06', 1, '22', 'S1', 'U1', 'C2', 'L6', null, 'Bea', 22, '2', 600000),
    ('L06', 1, '33', 'S2', 'U2', 'C2', 'L6', 'L6', 'Ciro', 33, '3', 900000);
insert into Liquida (IdNumero, Mes, IdTrabajador, TotalHaberes, TotalDescuento, Liquido, TotalAfectaImpuesto) values
    ('L06', 1, '11', 1000, 100, 900, 800), ('L06', 1, '22', 2000, 200, 1800, 1600), ('L06', 1, '33', 4000, 400, 3600, 3200);
insert into LiquidaDetalle (IdNumero, Mes, IdTrabajador, Tipo, Linea, IdHaber, Concepto, Total) values
    ('L06', 1, '11', 'H', 1, 'H1', 'SUELDO', 1000), ('L06', 1, '22', 'H', 1, 'H1', 'SUELDO', 2000), ('L06', 1, '33', 'H', 1, 'H1', 'SUELDO', 4000);
insert into TrabajadorCtaCte (IdNumero, Mes, IdTrabajador, idBanco, CtaCte, TipoPago, ValorPago) values ('L06', 1, '11', 'L6', '123', 1, 50);
insert into Vacaciones (IdNumero, IdTrabajador, Fecha_desde, Fecha_hasta, Cant_dias) values ('L06', '11', '2026-01-05', '2026-01-09', 5);
insert into VacacionesSaldo (IdNumero, IdTrabajador, Periodo, DiasHabiles, DiasProgreso) values ('L06', '11', 2026, 10, 1), ('L06', '11', 2025, 4, 0);");
        }

        public void Dispose()
        {
            // Builds one delete per table keyed on IdNumero = 'L06', for example "delete from
            // Empresa where IdNumero = 'L06';". Afp, Isapre and Banco are deleted by their own L6
            // codes instead.
            Sql(string.Concat(new[] { "Empresa", "UnidadNegocio", "CentroCosto", "Haber", "Trabajador", "Liquida", "LiquidaDetalle", "TrabajadorCtaCte", "Vacaciones", "VacacionesSaldo" }
                .Select(t => "delete from " + t + " where IdNumero = 'L06';")) +
                "delete from Afp where idAfp = 'L6'; delete from Isapre where IdIsapre = 'L6'; delete from Banco where idBanco = 'L6';");
        }
    }

    // Cada listado con un rango que toma algunos trabajadores y deja otros, y con uno que no toma ninguno (40 a 50).
    public class ListadosTests : IClassFixture<DatosListados>
    {
        const int Ano = 2026;
        const string Emp = "L06";
        /// <summary>
        /// One controller instance serves every delegate and test.
        /// </summary>
        static readonly Controller c = Controller.GetInstance();

        /// <summary>
        /// Joins the distinct values of a column, in row order, with single spaces. Rows for
        /// workers 11, 11 and 22 give "11 22", and an empty table gives "".
        /// </summary>
        static string Valores(DataTable t, string columna)
        {
            return string.Join(" ", t.Rows.Cast<DataRow>().Select(r => r[columna].ToString()).Distinct());
        }

        /// <summary>
        /// The key is the listing name used by the theory. i and f are placed in the argument slots
        /// of the range under test, and the other ranges are passed as "". The certificates entry
        /// parses both with int.Parse. The two web vacation entries use only i.
        /// </summary>
        static readonly Dictionary<string, Func<string, string, string>> Listados = new Dictionary<string, Func<string, string, string>>
        {
            { "liquidaciones", (i, f) => Valores(c.GetListadoLiquidaciones(Emp, 1, i, f, "", "", "", "", "", "", Ano).Liquidaciones, "idTrabajador") },
            { "libro", (i, f) => Valores(c.GetListadoLibroRemuneracion(Emp, 1, "", "", "", "", "", "", 1, i, f, Ano).LibroRemuneracion, "IdTrabajador") },
            { "libro excel", (i, f) => Valores(c.GetListadoLibroRemuneracionExcel(Emp, 1, "", "", "", "", i, f, 1, "", "", Ano).LibroRemuneracion, "IdTrabajador") },
            { "resumen remuneracion", (i, f) => string.Join(" ", c.GetListadoResumenRemuneracion(Emp, 1, "", "", "", "", i, f, 1, "", "", Ano)
                .ResumenRemuneracion.Cast<DSResumenRemuneracion.ResumenRemuneracionRow>().Where(r => r.Concepto == "LIQUIDO A PAGAR").Select(r => r.Total)) },
            { "resumen previsional", (i, f) => string.Join(" ", c.GetListadoResumenPrevisional(Emp, 1, "", "", i, f, "", "", 1, "", "", Ano)
                .ResumenPrevisional.Cast<DSResumenPrevisional.ResumenPrevisionalRow>().Select(r => r.Concepto + " " + r.Cantidad)) },
            { "certificados", (i, f) => Valores(c.GetCertificadoSueldo(Emp, int.Parse(i), int.Parse(f), 1, 12, Ano).Certificados, "rut") },
            { "impuesto unico", (i, f) => string.Join(" ", c.GetListadoImpuestoUnico(Emp, i, f, Ano).ListadoImpuestoUnico.Cast<DSListadoImpuestoUnico.ListadoImpuestoUnicoRow>().Select(r => r.Meses + " " + r.Afecto)) },
            { "vacaciones pendientes", (i, f) => string.Join(" ", c.GetListadoVacacionesPendientes(Emp, 1, "", "", "", "", "", "", i, f, 1, DateTime.Now, Ano)
                .ListadoVacacionesPendientes.Cast<DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow>().Select(r => r.IdTrabajador + " " + r.Cant_dias + " " + r.AnoAnt + " " + r.AnoAct)) },
            { "provision", (i, f) => string.Join(" ", c.GetListadoProvisionVacaciones(Emp, 1, i, f, "", "", "", "", "", "", 1, DateTime.Now, new DateTime(2026, 1, 30), Ano)
                .ListadoProvisionVacaciones.Cast<DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow>().Select(r => r.IdTrabajador + " " + r.TotDiaDevHab + " " + r.TotDiasDevInh + " " + r.TotalProvision)) },
            { "vacaciones web detalle", (i, f) => Valores(c.GetVacacionesWebDetalle(Emp, i, 1, Ano).ListadoVacacionesWebDetalle, "Cant_Dias") },
            { "vacaciones web resumen", (i, f) => Valores(c.GetVacacionesWebResumen(Emp, i, 1, Ano).ListadoVacacionesWebResumen, "DiasHabiles") },
            { "anual por mes", (i, f) => string.Join(" ", c.GetListadoAnualHaberPorMes(Emp, i, f, "H1", "H1", 1, 12, Ano)
                .ListadoAnualHaberTrabajador.Cast<DSListadoAnualHaberPorMes.ListadoAnualHaberTrabajadorRow>().Select(r => r.IdHaber + " " + r.Mes + " " + r.Monto)) },
            { "anual por trabajador", (i, f) => Valores(c.GetListadoAnualHaberPorTrabajador(Emp, i, f, "", "", 1, 1, Ano).ListadoAnualHaberPorTrabajador, "IdTrabajador") },
        };

        /// <summary>
        /// Worked examples. U1 holds workers 11 and 22, whose liquidos are 900 + 1800 = 2700. The
        /// 11 to 22 range taxes 800 + 1600 = 2400 and sums H1 to 1000 + 2000 = 3000. Workers 22 and
        /// 33 both have AFP L6, but only 33 has an Isapre, so the counts are 2 and 1. For C1,
        /// worker 11 took 5 days and has 4 left from 2025 and 10 + 1 = 11 for 2026.
        /// </summary>
        [Theory]
        [InlineData("liquidaciones", "S1", "S1", "11 22", "")]
        [InlineData("libro", "C2", "C2", "22 33", "")]
        [InlineData("libro excel", "U2", "U2", "33", "")]
        [InlineData("resumen remuneracion", "U1", "U1", "2700", "")]
        [InlineData("resumen previsional", "22", "33", "AFP L6 2 ISAPRE L6 1", "")]
        [InlineData("certificados", "11", "22", "11 22", "La consulta no retorno datos")]
        [InlineData("impuesto unico", "11", "22", "Enero 2400", "")]
        [InlineData("vacaciones pendientes", "C1", "C1", "11 5 4 11", "")]
        [InlineData("provision", "S2", "S2", "33 0 0 0", "")]
        [InlineData("vacaciones web detalle", "11", "", "5", "")]
        [InlineData("vacaciones web resumen", "11", "", "4 10", "")]
        [InlineData("anual por mes", "11", "22", "H1 Enero 3000", "")]
        [InlineData("anual por trabajador", "22", "33", "22 33", "")]
        public void ListadoDeUnRangoDeTrabajadores(string listado, string ini, string fin, string algunos, string ninguno)
        {
            // Listings that return rows are compared through their reduced string.
            Assert.Equal(algunos, Listados[listado](ini, fin));
            string vacio;
            // An empty range either returns "" or throws. When it throws, the message becomes the
            // compared value, which is how certificates is expected to answer.
            try { vacio = Listados[listado]("40", "50"); }
            catch (Exception ex) { vacio = ex.Message; }
            Assert.Equal(ninguno, vacio);
        }

        [Fact]
        public void LaProvisionCuentaLosInhabilesDelFeriadoYLosDepositosSonElPorcentajeDelLiquido()
        {
            // 15 dias habiles desde el lunes 2 de febrero: 4 sabados y domingos entre ellos
            var r = c.GetListadoProvisionVacaciones(Emp, 1, "S1", "S1", "", "", "", "", "C1", "C1", 1, DateTime.Now, new DateTime(2026, 2, 1), Ano).ListadoProvisionVacaciones[0];
            // The expected 190000 matches 19 days (15 working days plus 4 non-working ones) at one
            // thirtieth of worker 11's base salary of 300000.
            Assert.Equal("15 4 190000", r.TotDiaDevHab + " " + r.TotDiasDevInh + " " + r.TotalProvision);

            // Worker 11's payment value of 50 and liquido of 900 give the expected deposit of 450.
            DataRow d = c.GetDepositos(Emp, 1, "11", Ano).Tables[0].Rows[0];
            Assert.Equal("123 Banco L6 450", d["CtaCte"] + " " + d["Banco"] + " " + (int)d["Total"]);
        }
    }
}
