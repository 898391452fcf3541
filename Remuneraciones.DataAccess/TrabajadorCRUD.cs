/*
 * Reads and writes worker records, keyed by an IdNumero code, a month and a worker id, through
 * stored procedures and the Municipalidad.Utils.UtilsDB helpers. SelectAll and SelectByID run a
 * procedure for a data reader and hand it to GetDSFT, which copies every result row into a typed
 * DSTrabajador and replaces database NULLs with sentinel values. Insert and Update both go through
 * Save, and Delete runs its own procedure. Save turns the numeric and date sentinels back into
 * null, so a record read here and saved again keeps NULL in those columns. The class is abstract
 * and holds either a connection or a transaction, depending on the constructor used; the select
 * calls pass both fields, while Save and Delete pass only the transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Remuneraciones.DataAccess
{
    /// <summary>
    /// Objeto DataAccess para Tabla Trabajador
    /// </summary>
    public abstract class TrabajadorCRUD
    {
        /// <summary>
        /// Set only by the SqlConnection constructor and stays null when the instance is built from
        /// a transaction. Only the two select methods pass it to ExecuteDataReader; Save and Delete
        /// never do.
        /// </summary>
        SqlConnection _connection = null;
        /// <summary>
        /// Set only by the SqlTransaction constructor, otherwise null. Every database call in the
        /// class passes it, and it is the only connection-side object given to Save and Delete, so
        /// writes made from an instance built with the connection constructor pass null here.
        /// </summary>
        SqlTransaction _transaction = null;

        /// <summary>
        /// Constructor de la Clase
        /// </summary>
        /// <param name="connection">Conexion SQL</param>
        public TrabajadorCRUD(SqlConnection connection)
        {
            // Leaves _transaction null. The class is abstract, so only a subclass constructor can
            // reach this one.
            this._connection = connection;
        }
        /// <summary>
        /// Constructor de la Clase
        /// </summary>
        /// <param name="transaction">Transaccion SQL</param>
        public TrabajadorCRUD(SqlTransaction transaction)
        {
            // Leaves _connection null. The transaction's own Connection property is not read here,
            // so _connection stays null for the life of the object.
            this._transaction = transaction;
        }

        /// <summary>
        /// Obtiene DataSet Type
        /// </summary>
        internal DataSetFT.DSTrabajador GetDSFT(SqlDataReader dr)
        {
            // A fresh typed dataset is made on each call, so the returned object shares nothing
            // with results from earlier calls.
            DataSetFT.DSTrabajador ds = new DataSetFT.DSTrabajador();
            // A detached row is prepared before the loop because the loop body fills a row first
            // and only then adds it. If the reader has no rows, this row is never added and the
            // returned table is empty.
            DataSetFT.DSTrabajador.TrabajadorRow dsr = ds.Trabajador.NewTrabajadorRow();

            // Each Read advances to the next result row and each row becomes one TrabajadorRow, so
            // SelectByID still yields several rows if its procedure returns more than one.
            while (dr.Read())
            {
                // Every field follows the same pattern: GetOrdinal finds the column by name,
                // IsDBNull tests it, and a sentinel replaces NULL. GetOrdinal throws
                // IndexOutOfRangeException when the result set lacks a column. Typed getters such
                // as GetString throw InvalidCastException when the SQL type does not match. Any
                // procedure feeding this method must therefore return all of these columns with
                // these types. String columns fall back to an empty string.
                dsr.IdNumero = dr.IsDBNull(dr.GetOrdinal("IdNumero")) ? "" : dr.GetString(dr.GetOrdinal("IdNumero"));
                // Numeric NULLs become the MinValue of their type. Here that is Int16.MinValue,
                // -32768, which Save recognises and sends as null.
                dsr.Mes = dr.IsDBNull(dr.GetOrdinal("Mes")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("Mes"));
                dsr.IdTrabajador = dr.IsDBNull(dr.GetOrdinal("IdTrabajador")) ? "" : dr.GetString(dr.GetOrdinal("IdTrabajador"));
                dsr.idCargo = dr.IsDBNull(dr.GetOrdinal("idCargo")) ? "" : dr.GetString(dr.GetOrdinal("idCargo"));
                // Int32.MinValue, -2147483648, stands for NULL in int columns. For example, a NULL
                // idPais reads back as -2147483648, and Save turns exactly that value into a null
                // parameter again.
                dsr.idPais = dr.IsDBNull(dr.GetOrdinal("idPais")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("idPais"));
                dsr.idSucursal = dr.IsDBNull(dr.GetOrdinal("idSucursal")) ? "" : dr.GetString(dr.GetOrdinal("idSucursal"));
                dsr.idAfp = dr.IsDBNull(dr.GetOrdinal("idAfp")) ? "" : dr.GetString(dr.GetOrdinal("idAfp"));
                dsr.IdAfpInp = dr.IsDBNull(dr.GetOrdinal("IdAfpInp")) ? "" : dr.GetString(dr.GetOrdinal("IdAfpInp"));
                dsr.IdIsapre = dr.IsDBNull(dr.GetOrdinal("IdIsapre")) ? "" : dr.GetString(dr.GetOrdinal("IdIsapre"));
                dsr.idHorario = dr.IsDBNull(dr.GetOrdinal("idHorario")) ? "" : dr.GetString(dr.GetOrdinal("idHorario"));
                dsr.idCentro = dr.IsDBNull(dr.GetOrdinal("idCentro")) ? "" : dr.GetString(dr.GetOrdinal("idCentro"));
                dsr.IdUnidad = dr.IsDBNull(dr.GetOrdinal("IdUnidad")) ? "" : dr.GetString(dr.GetOrdinal("IdUnidad"));
                dsr.idSindicatos = dr.IsDBNull(dr.GetOrdinal("idSindicatos")) ? "" : dr.GetString(dr.GetOrdinal("idSindicatos"));
                dsr.Nombre = dr.IsDBNull(dr.GetOrdinal("Nombre")) ? "" : dr.GetString(dr.GetOrdinal("Nombre"));
                dsr.Paterno = dr.IsDBNull(dr.GetOrdinal("Paterno")) ? "" : dr.GetString(dr.GetOrdinal("Paterno"));
                dsr.Materno = dr.IsDBNull(dr.GetOrdinal("Materno")) ? "" : dr.GetString(dr.GetOrdinal("Materno"));
                dsr.Rut = dr.IsDBNull(dr.GetOrdinal("Rut")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("Rut"));
                dsr.Dv = dr.IsDBNull(dr.GetOrdinal("Dv")) ? "" : dr.GetString(dr.GetOrdinal("Dv"));
                dsr.Direccion = dr.IsDBNull(dr.GetOrdinal("Direccion")) ? "" : dr.GetString(dr.GetOrdinal("Direccion"));
                dsr.Mail = dr.IsDBNull(dr.GetOrdinal("Mail")) ? "" : dr.GetString(dr.GetOrdinal("Mail"));
                dsr.IdComuna = dr.IsDBNull(dr.GetOrdinal("IdComuna")) ? "" : dr.GetString(dr.GetOrdinal("IdComuna"));
                // TinyInt columns use Byte.MinValue, which is 0. A stored 0 and a NULL therefore
                // read the same, and Save writes any 0 in these byte fields as null.
                dsr.EstadoCivil = dr.IsDBNull(dr.GetOrdinal("EstadoCivil")) ? Byte.MinValue : dr.GetByte(dr.GetOrdinal("EstadoCivil"));
                // Bit columns fall back to false, so a NULL reads the same as a stored false. Save
                // passes bit values unchanged, so a NULL read here is saved back as false.
                dsr.Nacionalidad = dr.IsDBNull(dr.GetOrdinal("Nacionalidad")) ? false : dr.GetBoolean(dr.GetOrdinal("Nacionalidad"));
                // Date and time columns use DateTime.MinValue, 1 January of year 1. That is
                // earlier than any SQL Server datetime can hold, so it cannot collide with a real
                // stored value.
                dsr.HoraEntrada = dr.IsDBNull(dr.GetOrdinal("HoraEntrada")) ? DateTime.MinValue : dr.GetDateTime(dr.GetOrdinal("HoraEntrada"));
                dsr.HoraSalida = dr.IsDBNull(dr.GetOrdinal("HoraSalida")) ? DateTime.MinValue : dr.GetDateTime(dr.GetOrdinal("HoraSalida"));
                dsr.TiempoColacion = dr.IsDBNull(dr.GetOrdinal("TiempoColacion")) ? DateTime.MinValue : dr.GetDateTime(dr.GetOrdinal("TiempoColacion"));
                dsr.Telefono = dr.IsDBNull(dr.GetOrdinal("Telefono")) ? "" : dr.GetString(dr.GetOrdinal("Telefono"));
                dsr.AfpIndemnizacion = dr.IsDBNull(dr.GetOrdinal("AfpIndemnizacion")) ? "" : dr.GetString(dr.GetOrdinal("AfpIndemnizacion"));
                dsr.AportIndemnizacion = dr.IsDBNull(dr.GetOrdinal("AportIndemnizacion")) ? false : dr.GetBoolean(dr.GetOrdinal("AportIndemnizacion"));
                dsr.TipoSueldo = dr.IsDBNull(dr.GetOrdinal("TipoSueldo")) ? Byte.MinValue : dr.GetByte(dr.GetOrdinal("TipoSueldo"));
                dsr.TipoContrato = dr.IsDBNull(dr.GetOrdinal("TipoContrato")) ? Byte.MinValue : dr.GetByte(dr.GetOrdinal("TipoContrato"));
                dsr.CalculoSueldo = dr.IsDBNull(dr.GetOrdinal("CalculoSueldo")) ? false : dr.GetBoolean(dr.GetOrdinal("CalculoSueldo"));
                dsr.Profesion = dr.IsDBNull(dr.GetOrdinal("Profesion")) ? "" : dr.GetString(dr.GetOrdinal("Profesion"));
                dsr.Sexo = dr.IsDBNull(dr.GetOrdinal("Sexo")) ? false : dr.GetBoolean(dr.GetOrdinal("Sexo"));
                dsr.FecNaci = dr.IsDBNull(dr.GetOrdinal("FecNaci")) ? DateTime.MinValue : dr.GetDateTime(dr.GetOrdinal("FecNaci"));
                dsr.FecIng = dr.IsDBNull(dr.GetOrdinal("FecIng")) ? DateTime.MinValue : dr.GetDateTime(dr.GetOrdinal("FecIng"));
                dsr.FecReconoce = dr.IsDBNull(dr.GetOrdinal("FecReconoce")) ? DateTime.MinValue : dr.GetDateTime(dr.GetOrdinal("FecReconoce"));
                dsr.FechaTermino = dr.IsDBNull(dr.GetOrdinal("FechaTermino")) ? DateTime.MinValue : dr.GetDateTime(dr.GetOrdinal("FechaTermino"));
                dsr.ModoApv = dr.IsDBNull(dr.GetOrdinal("ModoApv")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("ModoApv"));
                // Float columns are read as double and fall back to Double.MinValue, the most
                // negative finite double. Save maps exactly that value back to null.
                dsr.MontoApv = dr.IsDBNull(dr.GetOrdinal("MontoApv")) ? Double.MinValue : dr.GetDouble(dr.GetOrdinal("MontoApv"));
                dsr.ModoAhorro = dr.IsDBNull(dr.GetOrdinal("ModoAhorro")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("ModoAhorro"));
                dsr.MontoAhorro = dr.IsDBNull(dr.GetOrdinal("MontoAhorro")) ? Double.MinValue : dr.GetDouble(dr.GetOrdinal("MontoAhorro"));
                dsr.Jubilado = dr.IsDBNull(dr.GetOrdinal("Jubilado")) ? false : dr.GetBoolean(dr.GetOrdinal("Jubilado"));
                dsr.ModoPactado = dr.IsDBNull(dr.GetOrdinal("ModoPactado")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("ModoPactado"));
                dsr.MontoPactado = dr.IsDBNull(dr.GetOrdinal("MontoPactado")) ? Double.MinValue : dr.GetDouble(dr.GetOrdinal("MontoPactado"));
                dsr.ModoCotiAdicional = dr.IsDBNull(dr.GetOrdinal("ModoCotiAdicional")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("ModoCotiAdicional"));
                dsr.MontoCotAdicional = dr.IsDBNull(dr.GetOrdinal("MontoCotAdicional")) ? Double.MinValue : dr.GetDouble(dr.GetOrdinal("MontoCotAdicional"));
                dsr.ModoLey18566 = dr.IsDBNull(dr.GetOrdinal("ModoLey18566")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("ModoLey18566"));
                dsr.MontoLey18566 = dr.IsDBNull(dr.GetOrdinal("MontoLey18566")) ? Double.MinValue : dr.GetDouble(dr.GetOrdinal("MontoLey18566"));
                dsr.ModoSueldo = dr.IsDBNull(dr.GetOrdinal("ModoSueldo")) ? Byte.MinValue : dr.GetByte(dr.GetOrdinal("ModoSueldo"));
                dsr.MontoSueldo = dr.IsDBNull(dr.GetOrdinal("MontoSueldo")) ? Double.MinValue : dr.GetDouble(dr.GetOrdinal("MontoSueldo"));
                dsr.SueldoBase = dr.IsDBNull(dr.GetOrdinal("SueldoBase")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("SueldoBase"));
                dsr.Colacion = dr.IsDBNull(dr.GetOrdinal("Colacion")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("Colacion"));
                dsr.Movilizacion = dr.IsDBNull(dr.GetOrdinal("Movilizacion")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("Movilizacion"));
                dsr.TipoGratificacion = dr.IsDBNull(dr.GetOrdinal("TipoGratificacion")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("TipoGratificacion"));
                dsr.MontoGratificacion = dr.IsDBNull(dr.GetOrdinal("MontoGratificacion")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("MontoGratificacion"));
                dsr.TramoCargas = dr.IsDBNull(dr.GetOrdinal("TramoCargas")) ? Byte.MinValue : dr.GetByte(dr.GetOrdinal("TramoCargas"));
                dsr.Cargas = dr.IsDBNull(dr.GetOrdinal("Cargas")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("Cargas"));
                dsr.CargasInvalides = dr.IsDBNull(dr.GetOrdinal("CargasInvalides")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("CargasInvalides"));
                dsr.CargasMaternales = dr.IsDBNull(dr.GetOrdinal("CargasMaternales")) ? false : dr.GetBoolean(dr.GetOrdinal("CargasMaternales"));
                dsr.CargasRetroactivas = dr.IsDBNull(dr.GetOrdinal("CargasRetroactivas")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("CargasRetroactivas"));
                dsr.MontoRetroactivas = dr.IsDBNull(dr.GetOrdinal("MontoRetroactivas")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("MontoRetroactivas"));
                dsr.Ley19404 = dr.IsDBNull(dr.GetOrdinal("Ley19404")) ? false : dr.GetBoolean(dr.GetOrdinal("Ley19404"));
                dsr.SeguroCesantia = dr.IsDBNull(dr.GetOrdinal("SeguroCesantia")) ? false : dr.GetBoolean(dr.GetOrdinal("SeguroCesantia"));
                dsr.MovimientoAfp = dr.IsDBNull(dr.GetOrdinal("MovimientoAfp")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("MovimientoAfp"));
                dsr.MovimientoIsapre = dr.IsDBNull(dr.GetOrdinal("MovimientoIsapre")) ? Int16.MinValue : dr.GetInt16(dr.GetOrdinal("MovimientoIsapre"));
                dsr.ProporcionarIsapre = dr.IsDBNull(dr.GetOrdinal("ProporcionarIsapre")) ? false : dr.GetBoolean(dr.GetOrdinal("ProporcionarIsapre"));
                dsr.Fun = dr.IsDBNull(dr.GetOrdinal("Fun")) ? "" : dr.GetString(dr.GetOrdinal("Fun"));
                dsr.ImpoLicencia = dr.IsDBNull(dr.GetOrdinal("ImpoLicencia")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("ImpoLicencia"));
                dsr.Error = dr.IsDBNull(dr.GetOrdinal("Error")) ? Byte.MinValue : dr.GetByte(dr.GetOrdinal("Error"));
                dsr.Activo = dr.IsDBNull(dr.GetOrdinal("Activo")) ? false : dr.GetBoolean(dr.GetOrdinal("Activo"));
                dsr.IdUser = dr.IsDBNull(dr.GetOrdinal("IdUser")) ? "" : dr.GetString(dr.GetOrdinal("IdUser"));
                dsr.IdCtaContable = dr.IsDBNull(dr.GetOrdinal("IdCtaContable")) ? "" : dr.GetString(dr.GetOrdinal("IdCtaContable"));
                dsr.Unidad = dr.IsDBNull(dr.GetOrdinal("Unidad")) ? "" : dr.GetString(dr.GetOrdinal("Unidad"));
                dsr.Centro = dr.IsDBNull(dr.GetOrdinal("Centro")) ? "" : dr.GetString(dr.GetOrdinal("Centro"));
                // Adds the filled row to the table. No Foto column is read anywhere in this loop,
                // although Save sends @Foto, so rows returned from here never carry a photo.
                ds.Trabajador.AddTrabajadorRow(dsr);
                // A new detached row is needed for the next pass because a DataRow already in a
                // table cannot be added again. Reusing dsr would throw ArgumentException on the
                // second result row. After the last row, one unused detached row is left over and
                // simply dropped.
                dsr = ds.Trabajador.NewTrabajadorRow();
            }
            // The reader is closed before returning, so callers receive a disconnected dataset and
            // must not read from dr afterwards.
            dr.Close();
            return ds;
        }

        /// <summary>
        /// Obtiene todos los Registros
        /// </summary>
        /// <returns>DataSetFT.DSTrabajador</returns>
        public DataSetFT.DSTrabajador SelectAll()
        {
            // Declared outside the try so the reader is still in scope for GetDSFT once the call
            // has succeeded.
            SqlDataReader dr;
            try
            {
                // The procedure takes no parameters, so null stands in for the parameter list.
                // Both the connection and transaction fields go to the helper; whichever one the
                // chosen constructor did not set is null.
                dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(this._connection, this._transaction, System.Data.CommandType.StoredProcedure, "uSp_TrabajadorSelectAll", null);
            }
            catch (Exception ex)
            {
                // Any exception from the helper goes back to the caller; nothing is logged here,
                // and GetDSFT is not reached.
                throw ex;
            }
            // GetDSFT reads every row and closes the reader before returning.
            return GetDSFT(dr);
        }

        /// <summary>
        /// Selecciona un registro
        /// </summary>
        /// <returns>DataSetFT.DSTrabajador</returns>
        public DataSetFT.DSTrabajador SelectByID(string idNumero, short mes, string idTrabajador)
        {
            SqlDataReader dr;
            try
            {
                // Looks up a worker by the three-part key. The numbers 3 and 8 given with the Char
                // types are the same ones Save and Delete give for IdNumero and IdTrabajador, so
                // the key is described identically for reads, saves and deletes. mes goes as
                // SmallInt, matching the short argument.
                dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(this._connection, this._transaction, System.Data.CommandType.StoredProcedure, "uSp_FindTrabajador"
                , Municipalidad.Utils.UtilsDB.MP("@IdNumero", System.Data.SqlDbType.Char, 3, idNumero)
                , Municipalidad.Utils.UtilsDB.MP("@mes", System.Data.SqlDbType.SmallInt, 0, mes)
                , Municipalidad.Utils.UtilsDB.MP("@idTrabajador", System.Data.SqlDbType.Char, 8, idTrabajador)
                );
            }
            catch (Exception ex)
            {
                // Rethrows the helper's exception to the caller, so no partial dataset is ever
                // returned.
                throw ex;
            }
            // When no row matches the key, the returned Trabajador table is empty, not null.
            return GetDSFT(dr);
        }

        /// <summary>
        /// Inserta un registro
        /// </summary>
        /// <returns>Number Row, If it causes ZERO error.</returns>
        /// <param name="trabajador">Instancia SglTrabajador</param>
        public int Insert(SingleObjects.SglTrabajador trabajador) { return Save(trabajador); }

        /// <summary>
        /// Actualiza un registro
        /// </summary>
        /// <param name="trabajador">Instancia SglTrabajador</param>
        public void Update(SingleObjects.SglTrabajador trabajador) { Save(trabajador); }

        /// <summary>
        /// Borra un registro
        /// </summary>
        public void Delete(string idNumero, short mes, string idTrabajador)
        {
            try
            {
                // Deletes by the same three-part key as SelectByID, with the same parameter types.
                // Only _transaction is passed, not _connection. The helper's return value is
                // discarded, so the caller cannot see how many rows were affected.
                Municipalidad.Utils.UtilsDB.ExecuteNonQueryReturn(this._transaction, System.Data.CommandType.StoredProcedure, "uSp_TrabajadorDelete" 
                , Municipalidad.Utils.UtilsDB.MP("@IdNumero", System.Data.SqlDbType.Char, 3, idNumero)
                , Municipalidad.Utils.UtilsDB.MP("@mes", System.Data.SqlDbType.SmallInt, 0, mes)
                , Municipalidad.Utils.UtilsDB.MP("@idTrabajador", System.Data.SqlDbType.Char, 8, idTrabajador)
                );
            }
            catch (Exception ex)
            {
                // The exception reaches the caller unchanged. This method does not commit or roll
                // back _transaction.
                throw ex;
            }
        }

        /// <summary>
        /// Almacena registro
        /// </summary>
        /// <param name="trabajador">Instancia SglTrabajador</param>
        private int Save(SingleObjects.SglTrabajador trabajador)
        {
            // Holds the helper's return value, which Insert passes on to its caller and Update
            // discards.
            int lastId;
            // The call sends every field of the record, including Foto, which GetDSFT never reads
            // back. As in Delete, only _transaction is passed, so _connection plays no part in
            // saving.
            try
            {
                // Insert and Update both arrive here with the same procedure and the same
                // parameter list, so the class draws no line between them. Before each value goes
                // into the parameter list, the sentinels written by GetDSFT become null:
                // Int32.MinValue, Int16.MinValue, Double.MinValue, DateTime.MinValue, and 0 for
                // the TinyInt fields. For example, a SueldoBase of Int32.MinValue is sent as null,
                // while 0 is sent as 0. Strings and bits pass as they are, so an empty string
                // stays empty and false stays false.
                lastId = Municipalidad.Utils.UtilsDB.ExecuteNonQueryReturn(this._transaction, System.Data.CommandType.StoredProcedure, "uSp_TrabajadorSave" 
                    , Municipalidad.Utils.UtilsDB.MP("@IdNumero", System.Data.SqlDbType.Char, 3,  trabajador.IdNumero)
                    , Municipalidad.Utils.UtilsDB.MP("@Mes", System.Data.SqlDbType.SmallInt, 0,  trabajador.Mes)
                    , Municipalidad.Utils.UtilsDB.MP("@IdTrabajador", System.Data.SqlDbType.Char, 8,  trabajador.IdTrabajador)
                    , Municipalidad.Utils.UtilsDB.MP("@idCargo", System.Data.SqlDbType.Char, 3,  trabajador.idCargo)
                    , Municipalidad.Utils.UtilsDB.MP("@idPais", System.Data.SqlDbType.Int, 0, trabajador.idPais == Int32.MinValue ? null : (object)trabajador.idPais)
                    , Municipalidad.Utils.UtilsDB.MP("@idSucursal", System.Data.SqlDbType.Char, 3,  trabajador.idSucursal)
                    , Municipalidad.Utils.UtilsDB.MP("@idAfp", System.Data.SqlDbType.Char, 4,  trabajador.idAfp)
                    , Municipalidad.Utils.UtilsDB.MP("@IdAfpInp", System.Data.SqlDbType.Char, 4,  trabajador.IdAfpInp)
                    , Municipalidad.Utils.UtilsDB.MP("@IdIsapre", System.Data.SqlDbType.Char, 4,  trabajador.IdIsapre)
                    , Municipalidad.Utils.UtilsDB.MP("@idHorario", System.Data.SqlDbType.Char, 3,  trabajador.idHorario)
                    , Municipalidad.Utils.UtilsDB.MP("@idCentro", System.Data.SqlDbType.Char, 5,  trabajador.idCentro)
                    , Municipalidad.Utils.UtilsDB.MP("@IdUnidad", System.Data.SqlDbType.Char, 3,  trabajador.IdUnidad)
                    , Municipalidad.Utils.UtilsDB.MP("@idSindicatos", System.Data.SqlDbType.Char, 3,  trabajador.idSindicatos)
                    , Municipalidad.Utils.UtilsDB.MP("@Nombre", System.Data.SqlDbType.VarChar, 30,  trabajador.Nombre)
                    , Municipalidad.Utils.UtilsDB.MP("@Paterno", System.Data.SqlDbType.VarChar, 20,  trabajador.Paterno)
                    , Municipalidad.Utils.UtilsDB.MP("@Materno", System.Data.SqlDbType.VarChar, 20,  trabajador.Materno)
                    , Municipalidad.Utils.UtilsDB.MP("@Rut", System.Data.SqlDbType.Int, 0, trabajador.Rut == Int32.MinValue ? null : (object)trabajador.Rut)
                    , Municipalidad.Utils.UtilsDB.MP("@Dv", System.Data.SqlDbType.Char, 1,  trabajador.Dv)
                    , Municipalidad.Utils.UtilsDB.MP("@Direccion", System.Data.SqlDbType.VarChar, 50,  trabajador.Direccion)
                    , Municipalidad.Utils.UtilsDB.MP("@Mail", System.Data.SqlDbType.VarChar, 100,  trabajador.Mail)
                    , Municipalidad.Utils.UtilsDB.MP("@IdComuna", System.Data.SqlDbType.VarChar, 3,  trabajador.IdComuna)
                    , Municipalidad.Utils.UtilsDB.MP("@EstadoCivil", System.Data.SqlDbType.TinyInt, 0, trabajador.EstadoCivil == 0 ? null : (object)trabajador.EstadoCivil)
                    , Municipalidad.Utils.UtilsDB.MP("@Nacionalidad", System.Data.SqlDbType.Bit, 0,  trabajador.Nacionalidad)
                    , Municipalidad.Utils.UtilsDB.MP("@HoraEntrada", System.Data.SqlDbType.DateTime, 0, trabajador.HoraEntrada == DateTime.MinValue ? null : (object)trabajador.HoraEntrada)
                    , Municipalidad.Utils.UtilsDB.MP("@HoraSalida", System.Data.SqlDbType.DateTime, 0, trabajador.HoraSalida == DateTime.MinValue ? null : (object)trabajador.HoraSalida)
                    , Municipalidad.Utils.UtilsDB.MP("@TiempoColacion", System.Data.SqlDbType.DateTime, 0, trabajador.TiempoColacion == DateTime.MinValue ? null : (object)trabajador.TiempoColacion)
                    , Municipalidad.Utils.UtilsDB.MP("@Telefono", System.Data.SqlDbType.VarChar, 30,  trabajador.Telefono)
                    , Municipalidad.Utils.UtilsDB.MP("@AfpIndemnizacion", System.Data.SqlDbType.Char, 4,  trabajador.AfpIndemnizacion)
                    , Municipalidad.Utils.UtilsDB.MP("@AportIndemnizacion", System.Data.SqlDbType.Bit, 0,  trabajador.AportIndemnizacion)
                    , Municipalidad.Utils.UtilsDB.MP("@TipoSueldo", System.Data.SqlDbType.TinyInt, 0, trabajador.TipoSueldo == 0 ? null : (object)trabajador.TipoSueldo)
                    , Municipalidad.Utils.UtilsDB.MP("@TipoContrato", System.Data.SqlDbType.TinyInt, 0, trabajador.TipoContrato == 0 ? null : (object)trabajador.TipoContrato)
                    , Municipalidad.Utils.UtilsDB.MP("@CalculoSueldo", System.Data.SqlDbType.Bit, 0,  trabajador.CalculoSueldo)
                    , Municipalidad.Utils.UtilsDB.MP("@Profesion", System.Data.SqlDbType.VarChar, 40,  trabajador.Profesion)
                    , Municipalidad.Utils.UtilsDB.MP("@Sexo", System.Data.SqlDbType.Bit, 0,  trabajador.Sexo)
                    , Municipalidad.Utils.UtilsDB.MP("@FecNaci", System.Data.SqlDbType.DateTime, 0, trabajador.FecNaci == DateTime.MinValue ? null : (object)trabajador.FecNaci)
                    , Municipalidad.Utils.UtilsDB.MP("@FecIng", System.Data.SqlDbType.DateTime, 0, trabajador.FecIng == DateTime.MinValue ? null : (object)trabajador.FecIng)
                    , Municipalidad.Utils.UtilsDB.MP("@FecReconoce", System.Data.SqlDbType.DateTime, 0, trabajador.FecReconoce == DateTime.MinValue ? null : (object)trabajador.FecReconoce)
                    , Municipalidad.Utils.UtilsDB.MP("@FechaTermino", System.Data.SqlDbType.DateTime, 0, trabajador.FechaTermino == DateTime.MinValue ? null : (object)trabajador.FechaTermino)
                    , Municipalidad.Utils.UtilsDB.MP("@ModoApv", System.Data.SqlDbType.SmallInt, 0, trabajador.ModoApv == Int16.MinValue ? null : (object)trabajador.ModoApv)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoApv", System.Data.SqlDbType.Float, 0, trabajador.MontoApv == Double.MinValue ? null : (object)trabajador.MontoApv)
                    , Municipalidad.Utils.UtilsDB.MP("@ModoAhorro", System.Data.SqlDbType.SmallInt, 0, trabajador.ModoAhorro == Int16.MinValue ? null : (object)trabajador.ModoAhorro)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoAhorro", System.Data.SqlDbType.Float, 0, trabajador.MontoAhorro == Double.MinValue ? null : (object)trabajador.MontoAhorro)
                    , Municipalidad.Utils.UtilsDB.MP("@Jubilado", System.Data.SqlDbType.Bit, 0,  trabajador.Jubilado)
                    , Municipalidad.Utils.UtilsDB.MP("@ModoPactado", System.Data.SqlDbType.SmallInt, 0, trabajador.ModoPactado == Int16.MinValue ? null : (object)trabajador.ModoPactado)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoPactado", System.Data.SqlDbType.Float, 0, trabajador.MontoPactado == Double.MinValue ? null : (object)trabajador.MontoPactado)
                    , Municipalidad.Utils.UtilsDB.MP("@ModoCotiAdicional", System.Data.SqlDbType.SmallInt, 0, trabajador.ModoCotiAdicional == Int16.MinValue ? null : (object)trabajador.ModoCotiAdicional)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoCotAdicional", System.Data.SqlDbType.Float, 0, trabajador.MontoCotAdicional == Double.MinValue ? null : (object)trabajador.MontoCotAdicional)
                    , Municipalidad.Utils.UtilsDB.MP("@ModoLey18566", System.Data.SqlDbType.SmallInt, 0, trabajador.ModoLey18566 == Int16.MinValue ? null : (object)trabajador.ModoLey18566)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoLey18566", System.Data.SqlDbType.Float, 0, trabajador.MontoLey18566 == Double.MinValue ? null : (object)trabajador.MontoLey18566)
                    , Municipalidad.Utils.UtilsDB.MP("@ModoSueldo", System.Data.SqlDbType.TinyInt, 0, trabajador.ModoSueldo == 0 ? null : (object)trabajador.ModoSueldo)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoSueldo", System.Data.SqlDbType.Float, 0, trabajador.MontoSueldo == Double.MinValue ? null : (object)trabajador.MontoSueldo)
                    , Municipalidad.Utils.UtilsDB.MP("@SueldoBase", System.Data.SqlDbType.Int, 0, trabajador.SueldoBase == Int32.MinValue ? null : (object)trabajador.SueldoBase)
                    , Municipalidad.Utils.UtilsDB.MP("@Colacion", System.Data.SqlDbType.Int, 0, trabajador.Colacion == Int32.MinValue ? null : (object)trabajador.Colacion)
                    , Municipalidad.Utils.UtilsDB.MP("@Movilizacion", System.Data.SqlDbType.Int, 0, trabajador.Movilizacion == Int32.MinValue ? null : (object)trabajador.Movilizacion)
                    , Municipalidad.Utils.UtilsDB.MP("@TipoGratificacion", System.Data.SqlDbType.SmallInt, 0, trabajador.TipoGratificacion == Int16.MinValue ? null : (object)trabajador.TipoGratificacion)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoGratificacion", System.Data.SqlDbType.Int, 0, trabajador.MontoGratificacion == Int32.MinValue ? null : (object)trabajador.MontoGratificacion)
                    , Municipalidad.Utils.UtilsDB.MP("@TramoCargas", System.Data.SqlDbType.TinyInt, 0, trabajador.TramoCargas == 0 ? null : (object)trabajador.TramoCargas)
                    , Municipalidad.Utils.UtilsDB.MP("@Cargas", System.Data.SqlDbType.SmallInt, 0, trabajador.Cargas == Int16.MinValue ? null : (object)trabajador.Cargas)
                    , Municipalidad.Utils.UtilsDB.MP("@CargasInvalides", System.Data.SqlDbType.SmallInt, 0, trabajador.CargasInvalides == Int16.MinValue ? null : (object)trabajador.CargasInvalides)
                    , Municipalidad.Utils.UtilsDB.MP("@CargasMaternales", System.Data.SqlDbType.Bit, 0,  trabajador.CargasMaternales)
                    , Municipalidad.Utils.UtilsDB.MP("@CargasRetroactivas", System.Data.SqlDbType.SmallInt, 0, trabajador.CargasRetroactivas == Int16.MinValue ? null : (object)trabajador.CargasRetroactivas)
                    , Municipalidad.Utils.UtilsDB.MP("@MontoRetroactivas", System.Data.SqlDbType.Int, 0, trabajador.MontoRetroactivas == Int32.MinValue ? null : (object)trabajador.MontoRetroactivas)
                    , Municipalidad.Utils.UtilsDB.MP("@Ley19404", System.Data.SqlDbType.Bit, 0,  trabajador.Ley19404)
                    , Municipalidad.Utils.UtilsDB.MP("@SeguroCesantia", System.Data.SqlDbType.Bit, 0,  trabajador.SeguroCesantia)
                    , Municipalidad.Utils.UtilsDB.MP("@MovimientoAfp", System.Data.SqlDbType.SmallInt, 0, trabajador.MovimientoAfp == Int16.MinValue ? null : (object)trabajador.MovimientoAfp)
                    , Municipalidad.Utils.UtilsDB.MP("@MovimientoIsapre", System.Data.SqlDbType.SmallInt, 0, trabajador.MovimientoIsapre == Int16.MinValue ? null : (object)trabajador.MovimientoIsapre)
                    , Municipalidad.Utils.UtilsDB.MP("@ProporcionarIsapre", System.Data.SqlDbType.Bit, 0,  trabajador.ProporcionarIsapre)
                    , Municipalidad.Utils.UtilsDB.MP("@Fun", System.Data.SqlDbType.Char, 10,  trabajador.Fun)
                    , Municipalidad.Utils.UtilsDB.MP("@ImpoLicencia", System.Data.SqlDbType.Int, 0, trabajador.ImpoLicencia == Int32.MinValue ? null : (object)trabajador.ImpoLicencia)
                    , Municipalidad.Utils.UtilsDB.MP("@Error", System.Data.SqlDbType.TinyInt, 0, trabajador.Error == 0 ? null : (object)trabajador.Error)
                    , Municipalidad.Utils.UtilsDB.MP("@Activo", System.Data.SqlDbType.Bit, 0,  trabajador.Activo)
                    , Municipalidad.Utils.UtilsDB.MP("@IdUser", System.Data.SqlDbType.Char, 10,  trabajador.IdUser)
                    , Municipalidad.Utils.UtilsDB.MP("@Foto", System.Data.SqlDbType.Image, 0,  trabajador.Foto)
                    , Municipalidad.Utils.UtilsDB.MP("@IdCtaContable", System.Data.SqlDbType.VarChar, 7,  trabajador.IdCtaContable)
                    , Municipalidad.Utils.UtilsDB.MP("@Unidad", System.Data.SqlDbType.VarChar, 3,  trabajador.Unidad)
                    , Municipalidad.Utils.UtilsDB.MP("@Centro", System.Data.SqlDbType.VarChar, 5, trabajador.Centro)
                    );
            }
            catch (Exception ex)
            {
                // Rethrows to the caller, so lastId is returned only when the procedure call
                // completes.
                throw ex;
            }
            // Returned exactly as the helper produced it; this method gives the number no meaning
            // of its own.
            return lastId;
        }
    }
}
