/*
 * Exercises the security Controller directly against the seeded database, with no web layer
 * involved. It covers login lookup, password change, users with their companies and branches, the
 * module tree, permissions and audit records. Tests share one database and mostly leave their rows
 * behind. To stay independent of earlier runs, each new user gets a random RUT, and filter tests
 * use a random surname. Most tests create a user through NuevoUsuario, then read it back through
 * the Load, Get or Filter calls and assert on the typed dataset rows.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web.Security;
using Municipalidad.Utils;
using Seguridad.DataSetFT;
using Seguridad.EventsController;
using Xunit;

namespace Tests
{
    // Seguridad a traves de su controlador, sobre la base Seguridad (empresa 001 del seed: RUT 69123456, sucursal 001).
    public class SeguridadTests
    {
        /// <summary>
        /// RUT of the seeded company. LoadUsuarioByEmpresaAndTrabajador matches users through it,
        /// and RutEmpresa + 1 serves as a company no test user belongs to.
        /// </summary>
        const int RutEmpresa = 69123456;
        /// <summary>
        /// One generator for the whole class, so tests draw from a single sequence instead of
        /// separate instances that could be seeded alike when created close together.
        /// </summary>
        static readonly Random azar = new Random();
        readonly Controller c = Controller.GetInstance();

        /// <summary>
        /// The Controller takes company and branch lists as ArrayList; called with no arguments
        /// this yields an empty list.
        /// </summary>
        static ArrayList Lista(params string[] valores) { return new ArrayList(valores); }

        /// <summary>
        /// Creates a user through AddUsuarioWeb and returns its id. rut is assigned before
        /// AddUsuarioWeb runs, so it is set even when creation throws. cambiar feeds the flag read
        /// back as CambiarPasswordInicio, and empresas lists the company codes to attach.
        /// </summary>
        int NuevoUsuario(out string rut, string paterno = "Prueba", bool cambiar = false, params string[] empresas)
        {
            // Next excludes its upper bound, so RUTs fall in 30,000,000 to 39,999,998, a range
            // apart from the one SitioSeguridadTests draws from.
            rut = azar.Next(30000000, 39999999).ToString();
            // The stored password is the SHA1 of password plus salt, here password clave with salt
            // sal. The check digit is computed from the RUT, so it always matches.
            return c.AddUsuarioWeb(rut, UtilsTools.ValidateRut(int.Parse(rut)), "Ana", paterno, "Soto", "ana@prueba.example", 3, true, cambiar,
                FormsAuthentication.HashPasswordForStoringInConfigFile("clave" + "sal", "SHA1"), "sal", 2, Lista(empresas));
        }

        [Fact]
        public void ElAdministradorDelSeedEntraConSuContrasena()
        {
            // Looks up the seeded administrator the way login does: by company RUT, worker RUT and
            // system.
            DSUsuarioByEmpresaAndTrabajador ds = c.LoadUsuarioByEmpresaAndTrabajador(RutEmpresa, "15234567", Controller.Sistemas.AsistenciaP);
            var row = ds.UsuarioByEmpresaAndTrabajador[0];
            // Confirms the stored format by recomputing the hash from the known password
            // concatenated with the row's own SaltHash.
            Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile("Sueldos2026" + row.SaltHash, "SHA1"), row.Password);
            Assert.Equal(2, row.TipoUsuario);
            Assert.Equal("001", row.idCodEmpresa);
            Assert.Equal("Remuneracion/Liquidaciones.aspx", row.LinkHome);
        }

        [Fact]
        public void ElCambioDeContrasenaDejaEntrarSinPedirOtroCambio()
        {
            string rut;
            // Created with cambiar true, so the flag asking for a new password at first login is
            // set.
            int id = NuevoUsuario(out rut, cambiar: true, empresas: "001");
            var row = c.LoadUsuarioByEmpresaAndTrabajador(RutEmpresa, rut, Controller.Sistemas.AsistenciaP).UsuarioByEmpresaAndTrabajador[0];
            Assert.True(row.CambiarPasswordInicio);
            Assert.Equal(id, row.idUsuarioWeb);
            // A company RUT the user is not attached to returns no row, so the lookup is scoped by
            // company.
            Assert.Empty(c.LoadUsuarioByEmpresaAndTrabajador(RutEmpresa + 1, rut, Controller.Sistemas.AsistenciaP).UsuarioByEmpresaAndTrabajador);

            // Sends the new hash together with a new salt; the SaltHash read back afterwards must
            // be this one.
            c.UsuarioChangePassword(id, FormsAuthentication.HashPasswordForStoringInConfigFile("nueva" + "s2", "SHA1"), "s2");
            row = c.LoadUsuarioByEmpresaAndTrabajador(RutEmpresa, rut, Controller.Sistemas.AsistenciaP).UsuarioByEmpresaAndTrabajador[0];
            // Changing the password clears the flag, so the next login does not ask again.
            Assert.False(row.CambiarPasswordInicio);
            Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile("nueva" + row.SaltHash, "SHA1"), row.Password);
        }

        [Fact]
        public void UsuarioConEmpresasSeCreaModificaYBorra()
        {
            string rut;
            int id = NuevoUsuario(out rut, empresas: "001");
            var usuario = c.GetUsuarioWeb(id).UsuarioWeb[0];
            Assert.Equal(rut, usuario.Rut);
            Assert.Equal("001", c.GetEmpresas(2, id, false).Empresas[0].idCodEmpresa);
            // With true, GetEmpresas returns the companies still available to the user, which must
            // exclude the one just attached.
            Assert.DoesNotContain(c.GetEmpresas(2, id, true).Empresas.Cast<DSEmpresas.EmpresasRow>(), e => e.idCodEmpresa == "001");

            // Saving with an empty company list detaches every company. SaveUsuarioWeb takes no
            // password argument.
            c.SaveUsuarioWeb(id, rut, usuario.DV, "Ana María", "Prueba", "Soto", "", 3, false, false, Lista());
            usuario = c.GetUsuarioWeb(id).UsuarioWeb[0];
            Assert.Equal("Ana María", usuario.Nombre);
            // The password hash survives the save unchanged.
            Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile("clave" + "sal", "SHA1"), usuario.Password);
            Assert.Empty(c.GetEmpresas(2, id, false).Empresas);

            c.DeleteUsuarioWeb(id);
            Assert.Empty(c.GetUsuarioWeb(id).UsuarioWeb);
        }

        [Fact]
        public void UnUsuarioDeshabilitadoNoEntra()
        {
            string rut;
            int id = NuevoUsuario(out rut, empresas: "001");
            // The boolean after the 3 is false here, where NuevoUsuario passes true. Company 001
            // is kept, yet the login lookup returns nothing, so that flag gates login.
            c.SaveUsuarioWeb(id, rut, UtilsTools.ValidateRut(int.Parse(rut)), "Ana", "Prueba", "Soto", "", 3, false, false, Lista("001"));
            Assert.Empty(c.LoadUsuarioByEmpresaAndTrabajador(RutEmpresa, rut, Controller.Sistemas.AsistenciaP).UsuarioByEmpresaAndTrabajador);
        }

        [Fact]
        public void UnaEmpresaInexistenteDeshaceLaCreacionDelUsuario()
        {
            // Initialized because the compiler cannot tell whether the lambda runs. NuevoUsuario
            // still assigns rut before AddUsuarioWeb throws on the unknown company 999.
            string rut = null;
            Assert.ThrowsAny<Exception>(() => NuevoUsuario(out rut, empresas: new[] { "001", "999" }));
            // No user with that RUT remains, so the failed company attach also undoes the user
            // insert.
            Assert.Empty(c.UsuarioFilter(rut, "", "", "").UsuarioWeb);
        }

        [Fact]
        public void LaBusquedaDeUsuariosFiltraPorRutYApellidos()
        {
            // A random surname keeps users from earlier runs out of the count.
            string paterno = "Filtro" + azar.Next(100000), rut1, rut2;
            NuevoUsuario(out rut1, paterno);
            NuevoUsuario(out rut2, paterno);
            // Lower-case paternal and maternal surnames still find both users, so the filter
            // ignores case.
            Assert.Equal(2, c.UsuarioFilter("", "", paterno.ToLower(), "soto").UsuarioWeb.Count);
            Assert.Equal(rut2, c.UsuarioFilter(rut2, "", paterno, "").UsuarioWeb.Cast<DSUsuarioWeb.UsuarioWebRow>().Single().Rut);
        }

        [Fact]
        public void ModulosSeAgreganModificanYBorranConSusHijos()
        {
            // The top-level module passes int.MinValue where the child passes its parent's id.
            int padre = c.AddModuloWeb(2, "", "Padre", 1, int.MinValue, true, true);
            int hijo = c.AddModuloWeb(2, "Remuneracion/X.aspx", "Hijo", 2, padre, true, false);
            // Add used true, true and Save uses false, true. The asserts below show that the last
            // flag is EnableInUser and the one before it is EnableInAdmin.
            c.SaveModuloWeb(hijo, 2, "Remuneracion/Y.aspx", "Hijo 2", 2, padre, false, true);

            var row = c.GetModuloWeb(hijo).ModuloWeb[0];
            Assert.Equal("Remuneracion/Y.aspx", row.Link);
            Assert.Equal(padre, row.idNivelAnterior);
            Assert.True(row.EnableInUser && !row.EnableInAdmin);
            var todos = c.GetModuloWebAll().ModuloWeb.Cast<DSModuloWeb.ModuloWebRow>().Select(m => m.idModuloWeb).ToList();
            // The full listing orders a parent before its children.
            Assert.True(todos.IndexOf(padre) < todos.IndexOf(hijo));

            // Deleting the parent also removes the child.
            c.DeleteModuloWeb(padre);
            Assert.Empty(c.GetModuloWeb(hijo).ModuloWeb);
        }

        [Fact]
        public void LosPermisosArmanElMenuConYSinSucursal()
        {
            string rut;
            int id = NuevoUsuario(out rut);
            int modulo = c.AddModuloWeb(2, "Remuneracion/Z.aspx", "Permiso", 1, int.MinValue, true, true);
            DSPermisos permisos = new DSPermisos();
            // Grants the new module in a standalone typed dataset that SavePermisos receives.
            permisos.PermisosWeb.AddPermisosWebRow(1, modulo);

            // Branches are saved as "1" yet read back below as "001".
            c.SavePermisos(id, 2, Lista("001"), Lista("1"), permisos);
            Assert.Equal("Remuneracion/Z.aspx", c.GetPermisos(2, id).PermisosByUsuarioAndSistema.Cast<DSPermisosByUsuarioAndSistema.PermisosByUsuarioAndSistemaRow>().Single().Link);
            Assert.Equal(modulo, c.GetPermisos(2, id, "001").PermisosByUsuarioAndSistema.Cast<DSPermisosByUsuarioAndSistema.PermisosByUsuarioAndSistemaRow>().Single().idModuloWeb);
            // A branch the user lacks yields an empty menu.
            Assert.Empty(c.GetPermisos(2, id, "002").PermisosByUsuarioAndSistema);
            Assert.Equal("001", c.GetUsuarioSucursal("001", id, 2).Sucursal.Cast<DSSucursal.SucursalRow>().Single().idSucursal);
            // Removes the module so it does not linger in the shared menu tree.
            c.DeleteModuloWeb(modulo);
        }

        [Fact]
        public void EmpresasYSucursalesDelUsuario()
        {
            string rut;
            int id = NuevoUsuario(out rut);
            c.UsuarioEmpresaSave(id, 2, Lista("001"));
            c.UsuarioSucursalSave(id, Lista("1"));
            // Saving the same branch twice must leave one row; Single below would throw on a
            // duplicate.
            c.UsuarioSucursalSave(id, Lista("1"));
            Assert.Equal("001", c.GetEmpresas(2, id, false).Empresas.Cast<DSEmpresas.EmpresasRow>().Single().idCodEmpresa);
            Assert.Equal("Edificio Consistorial", c.GetUsuarioSucursal("001", id, 2).Sucursal.Cast<DSSucursal.SucursalRow>().Single().Nombre);
        }

        [Fact]
        public void EmpresasAnosYSucursalesDelSistema()
        {
            Assert.Contains(c.GetEmpresas(2).Empresas.Cast<DSEmpresas.EmpresasRow>(), e => e.idCodEmpresa == "001" && e.Logo == "Ilustre Municipalidad de San Andrés");
            Assert.Contains(c.GetEmpresasAno("001", Controller.Sistemas.Remuneraciones).EmpresaAno.Cast<DSEmpresaAno.EmpresaAnoRow>(), a => a.Ano == 2026);
            Assert.Contains(c.GetSucursal("001", Controller.Sistemas.Remuneraciones).Sucursal.Cast<DSSucursal.SucursalRow>(), s => s.idSucursal == "001");
        }

        [Fact]
        public void LaAuditoriaGuardaModificaYDevuelveElRegistro()
        {
            DateTime fecha = new DateTime(2026, 3, 15, 10, 30, 0);
            int id = c.AddAuditoria(2, 1, fecha, 7, "Cambio de contraseña", "Modificar", "15234567");
            var row = c.GetAuditoria(id).Auditoria[0];
            Assert.Equal(fecha, row.Fecha);
            Assert.Equal("Cambio de contraseña", row.Descripcion);
            Assert.Equal("15234567", row.CodigoRegistro);

            int cuantas = c.GetAuditoriaAll().Auditoria.Count;
            // Same id with a new description, to check that the save edits rather than inserts.
            c.SaveAuditoria(id, 2, 1, fecha, 7, "Cambio de clave", "Modificar", "15234567");
            Assert.Equal("Cambio de clave", c.GetAuditoria(id).Auditoria[0].Descripcion);
            // The total row count is unchanged, so SaveAuditoria edited the record in place.
            Assert.Equal(cuantas, c.GetAuditoriaAll().Auditoria.Count);
        }
    }
}
