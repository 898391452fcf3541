/*
 * Base class for UniNegocio data access that reads rows through a SqlDataReader, not a DataSet. An
 * instance holds either a connection or a transaction, and SelectAll and SelectByID both pass both
 * fields to ExecuteDataReader. Each method then gives the reader to GetDSFT, which fills a typed
 * DSUniNegocio field by field and closes the reader.
 */
namespace Remuneraciones.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using Municipalidad.Utils;
    using Remuneraciones.DataSetFT;

    public abstract class UniNegocioCRUD
    {
        private SqlConnection _connection = null;
        /// <summary>
        /// This field is set only by the transaction constructor, and _connection only by the
        /// connection constructor.
        /// </summary>
        private SqlTransaction _transaction = null;

        public UniNegocioCRUD(SqlConnection connection)
        {
            _connection = connection;
        }
        public UniNegocioCRUD(SqlTransaction transaction)
        {
            _transaction = transaction;
        }

        #region Metodos SelectAll y SelectByID

        public DSUniNegocio SelectAll()
        {
            SqlDataReader dr;
            try
            {
                // The procedure takes no parameters, so a null parameter array is passed.
                dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(_connection,_transaction,CommandType.StoredProcedure,"uSp_UniNegocioSelectAll", (SqlParameter[])null);        
            }
            catch (Exception e)
            {
                throw e;
            }
            return GetDSFT(dr);
        }
        
        public DSUniNegocio SelectByID(string idUniNegocio, string idEmpresa)
        {
            SqlDataReader dr;
            try
            {
                // An empty idUniNegocio or idEmpresa is sent as null.
                dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(
                    _connection, _transaction,
                    CommandType.StoredProcedure,
                    "uSp_FindUnidadNegocio",
                    Municipalidad.Utils.UtilsDB.MP("@idUnidad", SqlDbType.VarChar, 3, idUniNegocio == "" ? null : idUniNegocio),
                    Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, idEmpresa == "" ? null : idEmpresa));
            }
            catch (Exception e)
            {
                throw e;
            }
            return GetDSFT(dr);
        }

        #endregion

        #region GetDSFT

        internal DSUniNegocio GetDSFT(SqlDataReader dr)
        {
            DSUniNegocio ds = new DSUniNegocio();
            DSUniNegocio.UniNegocioRow row;
            // Each column is located by name through GetOrdinal. A null value becomes an empty
            // string, and a non-null value is read with GetString, so the column must hold string
            // data.
            while(dr.Read())
            {
                row = ds.UniNegocio.NewUniNegocioRow();
                row.IdNumero = dr.IsDBNull(dr.GetOrdinal("IdNumero"))?"":dr.GetString(dr.GetOrdinal("IdNumero"));
                row.IdUnidad = dr.IsDBNull(dr.GetOrdinal("IdUnidad"))?"":dr.GetString(dr.GetOrdinal("IdUnidad"));
                row.Nombre = dr.IsDBNull(dr.GetOrdinal("Nombre"))?"":dr.GetString(dr.GetOrdinal("Nombre"));
                row.IdUser = dr.IsDBNull(dr.GetOrdinal("IdUser"))?"":dr.GetString(dr.GetOrdinal("IdUser"));
                ds.UniNegocio.AddUniNegocioRow(row);
            }
            // The reader is closed only after every row has been read, so the caller gets back a
            // fully loaded dataset.
            dr.Close();
            return ds;
        }
        #endregion
    }
}
