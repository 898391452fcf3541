/*
 * Fetches Apv data for one month through uSp_FindApv and returns it as a typed DSApv. SelectByID
 * runs the procedure on the constructor's connection, then GetDSFT copies the first result table
 * into the typed dataset.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public class Apv
    {
        private SqlConnection _connection = null;

        public Apv(SqlConnection connection)
        {
            this._connection = connection;
        }

        public DSApv SelectByID(string idApv, int Mes)
        {
            DataSet set;
            try
            {
                // The Apv id goes to the @idInstitucion parameter, and an empty id is sent as
                // null.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, CommandType.StoredProcedure, "uSp_FindApv", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@idInstitucion", SqlDbType.Char, 4, (idApv == "") ? null : idApv), Municipalidad.Utils.UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFT(set);
        }

        internal DSApv GetDSFT(DataSet ds)
        {
            DSApv dsFT = new DSApv();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsFT.Tables[0].NewRow();
                // Copying walks the typed table's columns by name, so result columns it lacks are
                // ignored and any of its columns absent from the result throw.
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
