/*
 * Integration tests for the audit data layer, run against the database behind the AUDITORIA
 * connection string. One test inserts a record, reads it back by id and in the full list, then
 * deletes it. Another inserts through the stored procedure inside a transaction that is then
 * rolled back. The last checks that a missing action comes back as the PostgreSQL not-null error.
 * Each test gets its own connection from Conexion and disposes of it when done.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Municipalidad.Utils;
using Seguridad.SingleObjects;
using Xunit;

namespace Tests
{
    // El camino de datos: Municipalidad.Utils -> reemplazo de SQL Server (127.0.0.1:1433) -> PostgreSQL, base Seguridad.
    public class AuditoriaTests
    {
        /// <summary>
        /// The tests never call Open on this connection, so whatever UtilsDB.GetConnection returns
        /// must already accept commands and BeginTransaction.
        /// </summary>
        static SqlConnection Conexion()
        {
            return UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.AUDITORIA));
        }

        [Fact]
        public void UnaAuditoriaSeGuardaSeLeeEnteraYSeBorra()
        {
            // A fixed date with whole seconds lets the read-back compare Fecha with plain
            // equality.
            DateTime fecha = new DateTime(2026, 3, 15, 10, 20, 30);
            using (SqlConnection cn = Conexion())
            {
                Auditoria auditoria = new Auditoria(cn);
                // int.MinValue for the record id and null for the code are expected to come back
                // as database nulls, as the IsidRegistroNull and IsCodigoRegistroNull checks show.
                // The accented letters and Ñ in the description must survive the round trip
                // unchanged.
                int id = auditoria.Insert(new SglAuditoria(2, 7, fecha, int.MinValue, "Cambio de contraseña de José Ñúñez", "Modificar", null));

                DSAuditoria.AuditoriaRow row = auditoria.SelectByID(id).Auditoria[0];
                Assert.Equal(id, row.idAuditoria);
                Assert.Equal(2, row.idSistema);
                Assert.Equal(7, row.idUsuario);
                Assert.Equal(fecha, row.Fecha);
                Assert.True(row.IsidRegistroNull());
                Assert.Equal("Cambio de contraseña de José Ñúñez", row.Descripcion);
                Assert.Equal("Modificar", row.Accion);
                Assert.True(row.IsCodigoRegistroNull());
                // The table may hold other rows, so the new one is found by id and action, not by
                // position.
                Assert.Contains(auditoria.SelectAll().Auditoria.Rows.Cast<DSAuditoria.AuditoriaRow>(), r => r.idAuditoria == id && r.Accion == "Modificar");

                // Deleting is part of what is tested and also cleans up. Afterwards SelectByID
                // returns an empty table rather than throwing.
                auditoria.Delete(id);
                Assert.Empty(auditoria.SelectByID(id).Auditoria);
            }
        }

        [Fact]
        public void UnaAuditoriaDeUnaTransaccionDeshechaNoQueda()
        {
            using (SqlConnection cn = Conexion())
            {
                int id;
                using (SqlTransaction tx = cn.BeginTransaction())
                {
                    id = UtilsDB.ExecuteNonQueryReturn(tx, CommandType.StoredProcedure, "uSp_AuditoriaInsert",
                        UtilsDB.MP("@idSistema", SqlDbType.Int, 0, 2), UtilsDB.MP("@idUsuario", SqlDbType.Int, 0, 7),
                        UtilsDB.MP("@Fecha", SqlDbType.DateTime, 0, DateTime.Now), UtilsDB.MP("@idRegistro", SqlDbType.Int, 0, 1),
                        UtilsDB.MP("@Descripcion", SqlDbType.VarChar, 500, "deshecha"), UtilsDB.MP("@Accion", SqlDbType.VarChar, 50, "Eliminar"),
                        UtilsDB.MP("@CodigoRegistro", SqlDbType.VarChar, 50, "1"));
                    // The rollback comes after the id is read. The id is positive, so a row was
                    // created, yet the later lookup on the same connection must find nothing.
                    tx.Rollback();
                }
                Assert.True(id > 0);
                Assert.Empty(new Auditoria(cn).SelectByID(id).Auditoria);
            }
        }

        [Fact]
        public void UnaAuditoriaSinAccionLlegaConElMensajeDePostgreSql()
        {
            using (SqlConnection cn = Conexion())
            {
                Auditoria auditoria = new Auditoria(cn);
                // Passing null for the action makes the insert fail, and the exception message
                // must carry the PostgreSQL not-null text.
                SqlErrorException ex = Assert.Throws<SqlErrorException>(() =>
                    auditoria.Insert(new SglAuditoria(2, 7, DateTime.Now, 1, "sin acción", null, null)));
                Assert.Contains("null value in column \"accion\" of relation \"auditoria\" violates not-null constraint", ex.Message);
                // The connection must still work after the failed insert: a lookup runs and finds
                // no row with id 0.
                Assert.Empty(auditoria.SelectByID(0).Auditoria);
            }
        }
    }
}
