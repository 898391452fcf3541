/*
 * Exercises the remuneraciones master data for company T06, mostly through the Controller
 * singleton and in one test through the data-access classes directly. xUnit builds a new instance
 * for each test, so the constructor seeds the Remuneraciones and Seguridad databases before every
 * test and Dispose deletes those rows afterwards. Company tables are keyed by T06 and the shared
 * institution tables by T6. Each test reads through a different call and checks ordering, month
 * filtering, formatting and null handling against the seeded values.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using Xunit;

namespace Tests
{
    // Datos maestros de remuneraciones a traves de su controlador, sobre filas propias de la empresa T06
    // (rem2026 y su empresa con sus anos en Seguridad).
    public class RemuneracionesTests : IDisposable
    {
        const int Ano = 2026;
        /// <summary>
        /// The cleanup SQL in Dispose writes the literal T06 rather than using this constant, so
        /// changing one means changing the other.
        /// </summary>
        const string Emp = "T06";
        readonly Controller c = Controller.GetInstance();

        /// <summary>
        /// Opens a new connection from the named connection string in the config file and runs the
        /// whole batch as one non-query command. The using block closes the connection even if the
        /// command throws.
        /// </summary>
        static void Sql(string conexion, string sql)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings[conexion].ConnectionString))
            {
                cn.Open();
                new SqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        public RemuneracionesTests()
        {
            // Cleans up first so that rows left by a run that stopped before Dispose do not
            // duplicate the inserts below.
            Dispose();
            // Months 1 and 2 are seeded closed and open to internet, and month 3 is neither. S1 to
            // S3 belong to month 1 and S9 to month 2. U2 and C2 are inserted before U1 and C1.
            // Worker B carries the nulls and Error 1.
            Sql("Remuneraciones", @"
insert into Empresa (IdNumero, Mes, RazonSocial, FotoLogo, Cerrado, AbiertoInternet) values
    ('T06', 1, 'Prueba', '\x0102', true, true), ('T06', 2, 'Prueba', '', true, true), ('T06', 3, 'Prueba', '', false, false);
insert into Sucursal (IdNumero, Mes, idSucursal, Nombre) values ('T06', 1, 'S1', 'Uno'), ('T06', 1, 'S2', 'Dos'), ('T06', 1, 'S3', 'Tres'), ('T06', 2, 'S9', 'Otra');
insert into UnidadNegocio (IdNumero, IdUnidad, Nombre) values ('T06', 'U2', 'Dos'), ('T06', 'U1', 'Uno');
insert into CentroCosto (IdNumero, idCentro, Nombre) values ('T06', 'C2', 'Dos'), ('T06', 'C1', 'Uno');
insert into Cargos (IdNumero, Mes, idCargo, Nombre) values ('T06', 1, 'K1', 'Jefe'), ('T06', 2, 'K2', 'Otro');
insert into Trabajador (IdNumero, Mes, IdTrabajador, idSucursal, Nombre, Paterno, Rut, Dv, EstadoCivil, Error, Activo, MontoSueldo, FecIng) values
    ('T06', 1, 'A', 'S1', 'Ana', 'Uno', 30000003, '1', 2, 0, true, 1.5, '2020-03-01'),
    ('T06', 1, 'B', 'S2', 'Bea', 'Dos', 20000002, '2', null, 1, false, null, null),
    ('T06', 1, 'C', 'S3', 'Ciro', 'Tres', 10000001, '3', null, 0, true, null, null);
insert into Afp (Mes, idAfp, Nombre, Abreviado) values (1, 'T6', 'Enero', 'E'), (2, 'T6', 'Febrero', 'F');
insert into Isapre (Mes, IdIsapre, Nombre) values (1, 'T6', 'Enero'), (2, 'T6', 'Febrero');
insert into InstitucionAPV (Mes, idInstitucion, Nombre) values (1, 'T6', 'Enero'), (2, 'T6', 'Febrero');");
            // Years 2026 and 2025 are inserted in that order, so the test can tell whether the
            // year list comes back sorted.
            Sql("Seguridad", "insert into Empresa (idCodEmpresa, idSistema, Rut, DV, Logo) values ('T06', 2, 76543210, '3', 'Prueba');" +
                "insert into EmpresaAno (idCodEmpresa, idSistema, Ano) values ('T06', 2, 2026), ('T06', 2, 2025);");
        }

        public void Dispose()
        {
            // Builds one "delete from X where IdNumero = 'T06';" statement for each of the six
            // company tables, then appends deletes for the institution rows keyed by T6.
            Sql("Remuneraciones", string.Concat(new[] { "Empresa", "Sucursal", "UnidadNegocio", "CentroCosto", "Cargos", "Trabajador" }
                .Select(t => "delete from " + t + " where IdNumero = 'T06';")) +
                "delete from Afp where idAfp = 'T6'; delete from Isapre where IdIsapre = 'T6'; delete from InstitucionAPV where idInstitucion = 'T6';");
            // The year rows are deleted before the company row they belong to.
            Sql("Seguridad", "delete from EmpresaAno where idCodEmpresa = 'T06'; delete from Empresa where idCodEmpresa = 'T06';");
        }

        [Fact]
        public void EmpresaDelMesUltimoMesAbiertoYSusAnos()
        {
            DSEmpresa.EmpresaRow e = c.GetEmpresa(Emp, 1, Ano).Empresa[0];
            Assert.True(e.Cerrado && e.isAbiertoInternet);
            // The logo bytes written for month 1 must come back as a byte array.
            Assert.Equal(new byte[] { 1, 2 }, e.FotoLogo);
            Assert.False(c.GetEmpresa(Emp, 3, Ano).Empresa[0].isAbiertoInternet);
            // Months 1 and 2 are seeded closed and month 3 is not, so the last active month is
            // expected to be 2. An unknown company gives 0 instead of failing.
            Assert.Equal(2, c.LastMonthActive(Emp, Ano));
            Assert.Equal(0, c.LastMonthActive("T99", Ano));

            var anos = c.GetEmpresaGeneral(Emp, (int)DSEmpresa.AsignacionFamiliarEnum.Hijos).EmpresaGeneral.Cast<DSEmpresaGeneral.EmpresaGeneralRow>();
            // The years were seeded as 2026 then 2025 and are expected back in ascending order.
            Assert.Equal(new[] { 2025, 2026 }, anos.Select(a => a.Ano));
            // Every year row carries the Seguridad company's Rut and check digit.
            Assert.All(anos, a => Assert.Equal(76543210 + "-3", a.Rut + "-" + a.Digito));
        }

        [Fact]
        public void BrowseDeSucursalesUnidadesCentrosYCargos()
        {
            // Asks for month 1 only, so S9, which belongs to month 2, is left out.
            Assert.Equal(new[] { "S1", "S2", "S3" }, c.GetSucursalBrowse(Emp, 1, Ano).Sucursal.Cast<DSSucursal.SucursalRow>().Select(s => s.idSucursal));
            // U2 and C2 were inserted first, so these lines check ordering by code rather than by
            // insertion.
            Assert.Equal(new[] { "U1", "U2" }, c.GetUniNegocioBrowse(Emp, Ano).UniNegocio.Cast<DSUniNegocio.UniNegocioRow>().Select(u => u.IdUnidad));
            Assert.Equal(new[] { "C1", "C2" }, c.GetCostoBrowse(Emp, Ano).Costo.Cast<DSCosto.CostoRow>().Select(x => x.idCentro));
            // Single also proves that K2 from month 2 is filtered out.
            Assert.Equal("Jefe", c.GetCargosBrowse(Emp, 1, Ano).Cargos.Cast<DSCargos.CargosRow>().Single().Nombre);
        }

        [Fact]
        public void TrabajadoresEntreDosSucursalesYDelAnoPorRut()
        {
            // The S1 to S2 range includes both ends and drops C, whose sucursal is S3.
            var entre = c.GetTrabajadorBrowse(Emp, 1, "S1", "S2", Ano).TrabajadorBrowse.Cast<DSTrabajadorBrowse.TrabajadorBrowseRow>().ToList();
            Assert.Equal(new[] { "A", "B" }, entre.Select(t => t.idTrabajador));
            // Rut comes back with thousand dots and its check digit, and an Activo value of false
            // is shown as NO.
            Assert.Equal("20.000.002-2 NO 1", entre[1].Rut + " " + entre[1].Activo + " " + entre[1].Error);

            // This overload, called with month 0 and empty bounds, lists the year's workers
            // ordered by Rutt. C has rut 10000001, so the order is C, B, A, the reverse of their
            // codes.
            var anual = c.GetTrabajadorBrowse(Emp, 0, "", "", 5, Ano).TrabajadorBrowse.Cast<DSTrabajadorBrowse.TrabajadorBrowseRow>();
            Assert.Equal(new[] { 10000001, 20000002, 30000003 }, anual.Select(t => t.Rutt));
        }

        [Fact]
        public void TrabajadorPorCodigoYPorRut()
        {
            DSTrabajador.TrabajadorRow t = c.GetTrabajador(Emp, 1, "A", Ano).Trabajador[0];
            Assert.Equal("Ana Uno S1", t.Nombre + " " + t.Paterno + " " + t.idSucursal);
            // EstadoCivil is typed as byte in the dataset, so the expected value is cast.
            Assert.Equal((byte)2, t.EstadoCivil);
            Assert.Equal(1.5, t.MontoSueldo);
            Assert.Equal(new DateTime(2020, 3, 1), t.FecIng);

            DSTrabajador.TrabajadorRow r = c.GetTrabajadorByRutDS(Emp, 1, 20000002, Ano).Trabajador[0];
            Assert.Equal("B", r.IdTrabajador);
            // B was seeded with a null EstadoCivil, which the typed row exposes through
            // IsEstadoCivilNull rather than as a value.
            Assert.True(r.IsEstadoCivilNull());
            // This variant returns only the worker code.
            Assert.Equal("C", c.GetTrabajadorByRut(Emp, 1, 10000001, Ano));
            // An unknown rut gives an empty table rather than an exception, so callers must check
            // Rows before indexing.
            Assert.Empty(c.GetTrabajadorByRutDS(Emp, 1, 99, Ano).Trabajador.Rows);
        }

        [Fact]
        public void UnTrabajadorSeAgregaSinAuditoria()
        {
            // n fills every date argument that is not under test. f is the only real date and is
            // expected back as FecIng.
            DateTime n = DateTime.MinValue, f = new DateTime(2021, 5, 3);
            // The arguments are positional, so adding or reordering a parameter of AddTrabajador
            // shifts these values without a compile error. Only name, surname, rut, base salary
            // and entry date are read back.
            c.AddTrabajador(Emp, 1, "D", "K1", 0, "S1", "", "", "", "", "C1", "U1", "", "Dora", "Cuatro", "", 40000004, "4", "", "", "", 0, false,
                n, n, n, "", "", false, 0, 1, true, "", false, n, f, n, n, 0, 0, 0, 0, false, 0, 0, 0, 0, 0, 0, 1, 0, 450000, 0, 0, 0, 0, 0, 0, 0,
                false, 0, 0, false, true, 0, 0, false, "", 0, 0, true, "", null, "", "", "");
            DSTrabajador.TrabajadorRow t = c.GetTrabajador(Emp, 1, "D", Ano).Trabajador[0];
            Assert.Equal("Dora Cuatro 40000004 450000", t.Nombre + " " + t.Paterno + " " + t.Rut + " " + t.SueldoBase);
            Assert.Equal(f, t.FecIng);
        }

        [Fact]
        public void LecturasDentroDeUnaTransaccionYLasInstitucionesDelMesPedido()
        {
            // The data-access classes take an open transaction, so all these reads share one
            // connection. They only select, so the rollback at the end leaves the data as it was.
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["Remuneraciones"].ConnectionString))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                Assert.Equal("Prueba", new Remuneraciones.DataAccess.Empresa(tr).SelectBrowse(Emp, 1).Empresa[0].RazonSocial);
                Assert.Equal(3, new Remuneraciones.DataAccess.Sucursal(tr).SelectBrowse(Emp, 1).Sucursal.Count);
                Assert.Equal(2, new Remuneraciones.DataAccess.UniNegocio(tr).SelectBrowse(Emp).UniNegocio.Count);
                Assert.Equal(2, new Remuneraciones.DataAccess.Costo(tr).SelectBrowse(Emp).Costo.Count);
                Assert.Equal("Jefe", new Remuneraciones.DataAccess.Cargos(tr).SelectBrowse(Emp, 1).Cargos[0].Nombre);
                // Empty sucursal bounds return all three month 1 workers.
                Assert.Equal(3, new Remuneraciones.DataAccess.Trabajador(tr).SelectBrowse(Emp, 1, "", "").TrabajadorBrowse.Count);
                // No Liquida rows exist for T06, so the liquidation listing is empty.
                Assert.Empty(new Remuneraciones.DataAccess.Listados(tr).ListadoLiquidaciones(Emp, 1, "", "", "", "", "", "", "", "", Ano).Liquidaciones);
                tr.Rollback();
            }
            // Afp, Isapre and APV each have a month 1 and a month 2 row under code T6, and asking
            // for month 2 must return the Febrero row. The first argument here is the institution
            // code, not the company.
            Assert.Equal("Febrero", c.GetAfp("T6", 2, Ano).Afp[0].Nombre);
            Assert.Equal("Febrero", c.GetIsapre("T6", 2, Ano).Isapre[0].Nombre);
            Assert.Equal("Febrero", c.GetApv("T6", 2, Ano).InstitucionAPV[0].Nombre);
        }
    }
}
