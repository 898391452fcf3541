/*
 * Adds a filtered browse of Cargos to its CRUD base class and returns the rows as a typed
 * DSCargos. Each instance is built around either a connection or a transaction, and SelectBrowse
 * passes both fields, one of them null, to the ExecuteDataset call. The untyped result then goes
 * to GetDSFT, which copies its first table row by row into the typed dataset.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Runtime.CompilerServices;

    public class Cargos : CargosCRUD
    {
        private SqlConnection _connection = null;
        /// <summary>
        /// Stays null when the connection constructor is used, just as _connection stays null when
        /// the transaction constructor is used.
        /// </summary>
        private SqlTransaction _transaction = null;

        public Cargos(SqlConnection connection) : base(connection)
        {
            this._connection = connection;
        }

        public Cargos(SqlTransaction transaction) : base(transaction)
        {
            this._transaction = transaction;
        }

        public DSCargos SelectBrowse(string idEmpresa, int Mes)
        {
            DataSet set;
            try
            {
                // The sort parameter is fixed at 1. An empty idEmpresa is sent as null, and Mes
                // equal to int.MinValue is sent as null, so a caller can pass int.MinValue to
                // leave the month unset.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_BrowseCargos", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@OrderBy", SqlDbType.Int, 0, 1), Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "") ? null : idEmpresa), Municipalidad.Utils.UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue) ? null : (object)Mes) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFT(set);
        }

        internal DSCargos GetDSFT(DataSet ds)
        {
            DSCargos dsFT = new DSCargos();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsFT.Tables[0].NewRow();
                // Values are copied by the typed table's column names, so a typed column missing
                // from the result makes the indexer throw.
                foreach (DataColumn column in dsFT.Tables[0].Columns)
                {
                    dataRow[column.ColumnName] = row[column.ColumnName];
                }
                dsFT.Tables[0].Rows.Add(dataRow);
            }
            return dsFT;
        }
    }
}
