/*
 * Reads Empresa data through three stored procedures: a per-month lookup, the last active month,
 * and a general lookup filtered by sistema. An instance holds either a connection or a
 * transaction, and every query passes both fields to the ExecuteDataset call, so one of them is
 * always null. SelectBrowse and SelectGeneral each copy the first result table into their own
 * typed dataset, using GetDSFT and GetDSFTGeneral respectively. LastMonthActive reads a single
 * scalar value instead.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public class Empresa
    {
        private SqlConnection _connection = null;
        /// <summary>
        /// This field is set only by the transaction constructor, and _connection only by the
        /// connection constructor.
        /// </summary>
        private SqlTransaction _transaction = null;

        public Empresa(SqlConnection connection)
        {
            this._connection = connection;
        }

        public Empresa(SqlTransaction transaction)
        {
            this._transaction = transaction;
        }

        public DSEmpresa SelectBrowse(string idEmpresa, int Mes)
        {
            DataSet set;
            try
            {
                // An empty idEmpresa becomes null, and Mes equal to int.MinValue becomes null,
                // which leaves the month filter unset.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_FindEmpresa", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.Char, 3, (idEmpresa == "") ? null : idEmpresa), Municipalidad.Utils.UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue) ? null : (object)Mes) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFT(set);
        }

        /// <summary>
        /// Returns the month found in the first cell of the wSp_MesInternet result, or 0 when the
        /// result has no table or no rows.
        /// </summary>
        public int LastMonthActive(string idEmpresa)
        {
            DataSet set;
            try
            {
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "wSp_MesInternet", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.Char, 3, (idEmpresa == "") ? null : idEmpresa) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            int ultimoMes = 0;
            if ((set.Tables.Count > 0) && (set.Tables[0].Rows.Count > 0))
            {
                // The cell is converted through ToString and int.Parse. For example, a cell
                // holding 7 returns 7, but a null cell gives an empty string and int.Parse throws.
                ultimoMes = int.Parse(set.Tables[0].Rows[0][0].ToString());
            }
            return ultimoMes;
        }

        internal DSEmpresa GetDSFT(DataSet ds)
        {
            DSEmpresa dsEmpresa = new DSEmpresa();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsEmpresa.Tables[0].NewRow();
                // Values are copied by the typed table's column names, so extra result columns are
                // ignored and a typed column absent from the result throws.
                foreach (DataColumn column in dsEmpresa.Tables[0].Columns)
                {
                    dataRow[column.ColumnName] = row[column.ColumnName];
                }
                dsEmpresa.Tables[0].Rows.Add(dataRow);
            }
            return dsEmpresa;
        }

        public DSEmpresaGeneral SelectGeneral(string idEmpresa, int idSistema)
        {
            DataSet set;
            try
            {
                // The empresa id goes to @Codigo. An empty id becomes null, and idSistema equal to
                // int.MinValue also becomes null.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_BuscaEmpresa", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@Codigo", SqlDbType.Char, 3, (idEmpresa == "") ? null : idEmpresa), Municipalidad.Utils.UtilsDB.MP("@idSistema", SqlDbType.Int, 0, (idSistema == int.MinValue) ? null : (object)idSistema) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFTGeneral(set);
        }

        internal DSEmpresaGeneral GetDSFTGeneral(DataSet ds)
        {
            DSEmpresaGeneral dsGeneral = new DSEmpresaGeneral();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsGeneral.Tables[0].NewRow();
                // This is the same name-driven copy as GetDSFT, but into the DSEmpresaGeneral
                // table layout.
                foreach (DataColumn column in dsGeneral.Tables[0].Columns)
                {
                    dataRow[column.ColumnName] = row[column.ColumnName];
                }
                dsGeneral.Tables[0].Rows.Add(dataRow);
            }
            return dsGeneral;
        }
    }
}
