#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;

using Municipalidad.Utils;
using Remuneraciones.DataSetFT;

#endregion

namespace Remuneraciones.DataAccess
{
    public partial class UniNegocio : UniNegocioCRUD
    {
        /// <summary>
        /// Kept apart from the base class's own fields, which are private. Each constructor sets
        /// exactly one of the two; the other stays null.
        /// </summary>
        private SqlConnection _connection = null;
        private SqlTransaction _transaction = null;

        /// <summary>
        /// Constructor de la Clase que recibe como parámetro la conexión.
        /// </summary>
        /// <param name="connection"></param>
        public UniNegocio(SqlConnection connection) : base(connection) { _connection = connection; }

        /// <summary>
        /// Constructor de la Clase que recibe como parámetro la transacción.
        /// </summary>
        /// <param name="transaction"></param>
        public UniNegocio(SqlTransaction transaction) : base(transaction) { _transaction = transaction; }

        //--------------------------------------------------------
        // Métodos de acceso a los datos (Alimentación del Dataset)
        //--------------------------------------------------------

        public DSUniNegocio SelectBrowse(string idEmpresa)
        {
            SqlDataReader dr;
            try
            {
                // An empty idEmpresa is sent as null, so it reaches the procedure the same way as
                // a null argument. @OrderBy is always 1 here.
                SqlParameter[] prm = new SqlParameter[] {
					UtilsDB.MP("@OrderBy", SqlDbType.Int, 0, 1),
					UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, idEmpresa == "" ? null : (object)idEmpresa) };

                dr = UtilsDB.ExecuteDataReader(_connection, _transaction, CommandType.StoredProcedure, "uSp_BrowseUnidadNegocio", prm);
            }
            catch (Exception ex) { throw ex; }
            // GetDSFT reads every row and closes the reader.
            return GetDSFT(dr);
        }
    }
}
