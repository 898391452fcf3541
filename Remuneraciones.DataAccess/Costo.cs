/*
 * Adds a browse of Costo rows for one empresa to its CRUD base class. Each instance holds either a
 * connection or a transaction, and SelectBrowse gives both to the reader call.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Runtime.CompilerServices;

    public class Costo : CostoCRUD
    {
        private SqlConnection _connection = null;
        private SqlTransaction _transaction = null;

        public Costo(SqlConnection connection) : base(connection)
        {
            this._connection = connection;
        }

        public Costo(SqlTransaction transaction) : base(transaction)
        {
            this._transaction = transaction;
        }

        public DSCosto SelectBrowse(string idEmpresa)
        {
            SqlDataReader dr;
            try
            {
                // Sorting is fixed at 1, and an empty idEmpresa is sent as null.
                dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_BrowseCosto", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@OrderBy", SqlDbType.Int, 0, 1), Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "") ? null : idEmpresa) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            // The open reader goes to GetDSFT, which builds the DSCosto from it.
            return this.GetDSFT(dr);
        }
    }
}
