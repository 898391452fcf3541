/*
 * Reads worker data through stored procedures and returns it as typed datasets or as a single
 * worker code. Each query method builds its parameter array and runs the procedure on whichever of
 * the connection or the transaction the instance was built with. It then passes the raw result to
 * a matching converter. The browse queries stream a SqlDataReader into GetDSFTBrowse, while the
 * current-account, APV and full by-RUT queries load a DataSet and copy it column by column into
 * the typed table. SelectByRut skips conversion and returns one field from the first row.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;

using Municipalidad.Utils;
using Remuneraciones.DataSetFT;

#endregion

namespace Remuneraciones.DataAccess
{
    public class Trabajador : TrabajadorCRUD
    {
        /// <summary>
        /// Only one of these two fields is set, depending on which constructor ran; both are always
        /// passed together to the query helper.
        /// </summary>
        private SqlConnection _connection = null;
        private SqlTransaction _transaction = null;

        /// <summary>
        /// Constructor de la Clase que recibe como parámetro la conexión.
        /// </summary>
        /// <param name="connection"></param>
        public Trabajador(SqlConnection connection) : base(connection) { _connection = connection; }

        /// <summary>
        /// Constructor de la Clase que recibe como parámetro la transacción.
        /// </summary>
        /// <param name="transaction"></param>
        public Trabajador(SqlTransaction transaction) : base(transaction) { _transaction = transaction; }

        //--------------------------------------------------------
        // Métodos de acceso a los datos (Alimentación del Dataset)
        //--------------------------------------------------------

        public DSTrabajadorBrowse SelectBrowse(string idNumero, int Mes, string idSucursalIni, string idSucursalFin)
        {
            SqlDataReader dr;
            try
            {
                // Ordering is fixed at 1 here. idNumero and Mes are sent as given, while an empty
                // branch bound becomes a database null, so the procedure gets no value for that
                // end of the range.
                SqlParameter[] prm = new SqlParameter[] {
					UtilsDB.MP("@OrderBy", SqlDbType.Int, 0, 1),
					UtilsDB.MP("@IdNumero", SqlDbType.Char, 3, idNumero),
                    UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes),
                    UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, idSucursalIni == "" ? null : (object)idSucursalIni),
                    UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, idSucursalFin == "" ? null : (object)idSucursalFin) 
                };
                dr = UtilsDB.ExecuteDataReader(_connection, _transaction, CommandType.StoredProcedure, "wSp_BrowseTrabajador", prm);
            }
            catch (Exception ex) { throw ex; }
            return GetDSFTBrowse(dr);
        }

        public DSTrabajadorBrowse SelectBrowse(string idNumero, int Mes, string idSucursalIni, string idSucursalFin, int Orden)
        {
            SqlDataReader dr;
            try
            {
                SqlParameter[] prm = new SqlParameter[] {
					UtilsDB.MP("@OrderBy", SqlDbType.Int, 0, Orden),
					UtilsDB.MP("@IdNumero", SqlDbType.Char, 3, idNumero),
                    UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes),
                    UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, idSucursalIni == "" ? null : (object)idSucursalIni),
                    UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, idSucursalFin == "" ? null : (object)idSucursalFin) 
                };
                dr = UtilsDB.ExecuteDataReader(_connection, _transaction, CommandType.StoredProcedure, "wSp_BrowseTrabajador", prm);
            }
            catch (Exception ex) { throw ex; }
            return GetDSFTBrowse(dr);
        }

        public DSTrabajadorCtaCte SelectCtasCtes(string idNumero, int Mes, string idTrabajador)
        {
            DataSet ds;
            try
            {
                // An empty worker code is sent as null; any other value is sent in an 8-character
                // fixed-length parameter.
                SqlParameter[] prm = new SqlParameter[] {
                    UtilsDB.MP("@IdNumero", SqlDbType.Char, 3, idNumero),
                    UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes),
                    UtilsDB.MP("@idTrabajador", SqlDbType.Char, 8, idTrabajador == "" ? null : (object)idTrabajador) };

                ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "uSp_BrowseTrabajadorCtaCte", prm);
            }
            catch (Exception ex) { throw ex; }
            return GetDSFTTrabajadorCtaCte(ds);
        }
        /// <summary>
        /// Copies by the typed table's column names, so every such column must exist in the
        /// procedure's first result table or the row indexer throws. Extra result columns are
        /// dropped, and an empty result gives an empty dataset.
        /// </summary>
        internal DSTrabajadorCtaCte GetDSFTTrabajadorCtaCte(DataSet ds)
        {
            DSTrabajadorCtaCte dsAux = new DSTrabajadorCtaCte();
            DataRow drDest;

            foreach (DataRow drOri in ds.Tables[0].Rows)
            {
                drDest = dsAux.Tables[0].NewRow();

                foreach (DataColumn dc in dsAux.Tables[0].Columns) drDest[dc.ColumnName] = drOri[dc.ColumnName];

                dsAux.Tables[0].Rows.Add(drDest);
            }
            return dsAux;
        }
        public DSTrabajadorAPV SelectApv(string idNumero, int Mes, string idTrabajador)
        {
            DataSet ds;
            try
            {
                SqlParameter[] prm = new SqlParameter[] {
                    UtilsDB.MP("@IdNumero", SqlDbType.Char, 3, idNumero),
					UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes),
                    UtilsDB.MP("@idTrabajador", SqlDbType.Char, 8, idTrabajador == "" ? null : (object)idTrabajador) };

                ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "uSp_BrowseAPVTrabajador", prm);
            }
            catch (Exception ex) { throw ex; }
        return GetDSFTTrabajadorApv(ds);
    }        
        /// <summary>
        /// Same column-by-column copy as GetDSFTTrabajadorCtaCte, targeting the APV typed dataset.
        /// </summary>
        internal DSTrabajadorAPV GetDSFTTrabajadorApv(DataSet ds)
        {
            DSTrabajadorAPV dsAux = new DSTrabajadorAPV();
            DataRow drDest;

            foreach (DataRow drOri in ds.Tables[0].Rows)
            {
                drDest = dsAux.Tables[0].NewRow();

                foreach (DataColumn dc in dsAux.Tables[0].Columns) drDest[dc.ColumnName] = drOri[dc.ColumnName];

                dsAux.Tables[0].Rows.Add(drDest);
            }
            return dsAux;
        }

        //--------------------------------------------------------
        // Paso de Data Reader  a datasets tipados
        //--------------------------------------------------------
        internal DSTrabajadorBrowse GetDSFTBrowse(SqlDataReader dr)
        {
            DSTrabajadorBrowse dsAux = new DSTrabajadorBrowse();

            // Each column is located by name on every row. A database null becomes an empty string
            // for text fields and the type's MinValue for numbers, so these fields are never set
            // to DBNull.
            while (dr.Read()) {
				DSTrabajadorBrowse.TrabajadorBrowseRow drDest = dsAux.TrabajadorBrowse.NewTrabajadorBrowseRow();

				drDest.idTrabajador = dr.IsDBNull(dr.GetOrdinal("IdTrabajador")) ? "" : dr.GetString(dr.GetOrdinal("IdTrabajador"));
                drDest.Rutt = dr.IsDBNull(dr.GetOrdinal("Rutt")) ? Int32.MinValue : dr.GetInt32(dr.GetOrdinal("Rutt"));
                drDest.Nombre = dr.IsDBNull(dr.GetOrdinal("Nombre")) ? "" : dr.GetString(dr.GetOrdinal("Nombre"));
                drDest.Paterno = dr.IsDBNull(dr.GetOrdinal("Paterno")) ? "" : dr.GetString(dr.GetOrdinal("Paterno"));
                drDest.Materno = dr.IsDBNull(dr.GetOrdinal("Materno")) ? "" : dr.GetString(dr.GetOrdinal("Materno"));
                drDest.Rut = dr.IsDBNull(dr.GetOrdinal("Rut")) ? "" : dr.GetString(dr.GetOrdinal("Rut"));
                drDest.Activo = dr.IsDBNull(dr.GetOrdinal("Activo")) ? "" : dr.GetString(dr.GetOrdinal("Activo"));
                // Error must come back as a single byte; it is widened to short, and a null
                // becomes Int16.MinValue (-32768).
                drDest.Error = dr.IsDBNull(dr.GetOrdinal("Error")) ? Int16.MinValue : (short)dr.GetByte(dr.GetOrdinal("Error"));

                dsAux.TrabajadorBrowse.AddTrabajadorBrowseRow(drDest);
			}
			// The reader is closed here after the last row, not by SelectBrowse, so the typed
			// dataset that is returned does not depend on it.
			dr.Close();
			return dsAux;
		}
        public string SelectByRut(string idNumero, short mes, int Rut)
        {
            DataSet ds;
            try
            {
                SqlParameter[] prm = new SqlParameter[] {
                    UtilsDB.MP("@IdNumero", SqlDbType.Char, 3, idNumero),
                    UtilsDB.MP("@mes", SqlDbType.SmallInt, 0, mes),
					UtilsDB.MP("@Rut", SqlDbType.Int, 0, Rut) };
                ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "wSp_FindTrabajadorByRut", prm);
            }
            catch (Exception ex) { throw ex; }

            // Only the first row is read and further matches are ignored, so two rows 'A1' and
            // 'B2' return 'A1'. No match returns an empty string.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // If the column holds a database null, ToString yields an empty string, the same
                // result as no match.
                return ds.Tables[0].Rows[0]["idTrabajador"].ToString();
            }
            else
            {
                return "";
            }

        }
        /// <summary>
        /// Takes the same three parameters as SelectByRut but calls a different procedure and
        /// returns whole rows in the typed worker dataset instead of one code.
        /// </summary>
        public DSTrabajador SelectTrabajadorByRut(string idNumero, short mes, int Rut)
        {
            DataSet ds;
            try
            {
                SqlParameter[] prm = new SqlParameter[] {
                    UtilsDB.MP("@IdNumero", SqlDbType.Char, 3, idNumero),
                    UtilsDB.MP("@mes", SqlDbType.SmallInt, 0, mes),
					UtilsDB.MP("@Rut", SqlDbType.Int, 0, Rut) };
                ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "wSp_FindTrabajadorByRutDS", prm);
            }
            catch (Exception ex) { throw ex; }
            return GetDSFTTrabajador(ds);

        }
        /// <summary>
        /// Same by-name copy as the other converters; the typed worker table's columns must all be
        /// present in the result.
        /// </summary>
        internal DSTrabajador GetDSFTTrabajador(DataSet ds)
        {
            DSTrabajador dsAux = new DSTrabajador();
            DataRow drDest;

            foreach (DataRow drOri in ds.Tables[0].Rows)
            {
                drDest = dsAux.Tables[0].NewRow();

                foreach (DataColumn dc in dsAux.Tables[0].Columns) drDest[dc.ColumnName] = drOri[dc.ColumnName];

                dsAux.Tables[0].Rows.Add(drDest);
            }
            return dsAux;
        }
    }
}
