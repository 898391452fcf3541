/*
 * Fetches Afp data for one month through the uSp_FindAfp stored procedure and returns it as a
 * typed DSAfp. SelectByID runs the procedure on the connection given to the constructor, then
 * GetDSFT copies the untyped result into the typed dataset.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public class Afp
    {
        private SqlConnection _connection = null;

        public Afp(SqlConnection connection)
        {
            this._connection = connection;
        }

        public DSAfp SelectByID(string idAfp, int Mes)
        {
            DataSet set;
            try
            {
                // An empty idAfp is sent as null instead of an empty string, while Mes is passed
                // exactly as given.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, CommandType.StoredProcedure, "uSp_FindAfp", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@Mes", SqlDbType.Int, 0, Mes), Municipalidad.Utils.UtilsDB.MP("@idAfp", SqlDbType.Char, 4, (idAfp == "") ? null : idAfp) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFT(set);
        }

        internal DSAfp GetDSFT(DataSet ds)
        {
            DSAfp dsFT = new DSAfp();
            // Only the first result table is read, and a result with no rows gives an empty DSAfp.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsFT.Tables[0].NewRow();
                // Values are matched by the typed table's column names, so extra result columns
                // are dropped and a typed column missing from the result makes the indexer throw.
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
