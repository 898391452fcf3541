/*
 * Fetches Isapre data for one month through uSp_FindIsapre and returns it as a typed DSIsapre.
 * SelectByID runs the procedure on the constructor's connection, then GetDSFT copies the first
 * result table into the typed dataset.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public class Isapre
    {
        private SqlConnection _connection = null;

        public Isapre(SqlConnection connection)
        {
            this._connection = connection;
        }

        public DSIsapre SelectByID(string idIsapre, int Mes)
        {
            DataSet set;
            try
            {
                // An empty idIsapre is sent as null, while Mes is passed unchanged.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, CommandType.StoredProcedure, "uSp_FindIsapre", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes), Municipalidad.Utils.UtilsDB.MP("@idIsapre", SqlDbType.Char, 4, (idIsapre == "") ? null : idIsapre) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFT(set);
        }

        internal DSIsapre GetDSFT(DataSet ds)
        {
            DSIsapre dsFT = new DSIsapre();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsFT.Tables[0].NewRow();
                // Values are copied by the typed table's column names, so extra result columns are
                // ignored and a typed column absent from the result makes the indexer throw.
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
