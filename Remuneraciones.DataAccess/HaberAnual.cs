/*
 * Lists every HaberAnual row for one empresa through uSp_BrowseHaberAnual and returns them as a
 * typed DSHaber. SelectAll runs the procedure on the constructor's connection, then GetDSFT copies
 * the first result table into the typed dataset column by column.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public class HaberAnual
    {
        private SqlConnection _connection = null;

        public HaberAnual(SqlConnection connection)
        {
            this._connection = connection;
        }

        public DSHaber SelectAll(string idNumero)
        {
            DataSet set;
            try
            {
                // An empty idNumero is sent as null, and no month parameter is passed.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, CommandType.StoredProcedure, "uSp_BrowseHaberAnual", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.Char, 3, (idNumero == "") ? null : idNumero) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFT(set);
        }

        internal DSHaber GetDSFT(DataSet ds)
        {
            DSHaber dsFT = new DSHaber();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsFT.Tables[0].NewRow();
                // Values are matched by the typed table's column names, so a typed column missing
                // from the result throws.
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
