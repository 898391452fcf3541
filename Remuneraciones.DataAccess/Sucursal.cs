#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;

using Municipalidad.Utils;
using Remuneraciones.DataSetFT;

#endregion

namespace Remuneraciones.DataAccess
{
    public partial class Sucursal : SucursalCRUD
    {
        private SqlConnection _connection = null;
        /// <summary>
        /// Only one of _connection or _transaction is set, depending on the constructor. Both are
        /// handed on, and the unused one stays null.
        /// </summary>
        private SqlTransaction _transaction = null;

        /// <summary>
        /// Constructor de la Clase que recibe como parámetro la conexión.
        /// </summary>
        /// <param name="connection"></param>
        public Sucursal(SqlConnection connection) : base(connection) { _connection = connection; }

        /// <summary>
        /// Constructor de la Clase que recibe como parámetro la transacción.
        /// </summary>
        /// <param name="transaction"></param>
        public Sucursal(SqlTransaction transaction) : base(transaction) { _transaction = transaction; }

        //--------------------------------------------------------
        // Métodos de acceso a los datos (Alimentación del Dataset)
        //--------------------------------------------------------

        public DSSucursal SelectBrowse(string idEmpresa, int Mes)
        {
            SqlDataReader dr;
            try
            {
                // The order is fixed at 1. An empty idEmpresa goes to @idNumero as null, and Mes
                // equal to int.MinValue also goes as null.
                SqlParameter[] prm = new SqlParameter[] {
					UtilsDB.MP("@OrderBy", SqlDbType.Int, 0, 1),
					UtilsDB.MP("@idNumero", SqlDbType.Char, 3, idEmpresa == "" ? null : (object)idEmpresa),
                    UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes == int.MinValue ? null : (object)Mes) };

                dr = UtilsDB.ExecuteDataReader(_connection, _transaction, CommandType.StoredProcedure, "uSp_BrowseSucursal", prm);
            }
            catch (Exception ex) { throw ex; }
            return GetDSFT(dr);
        }
    }
}
