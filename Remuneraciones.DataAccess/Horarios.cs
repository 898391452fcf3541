/*
 * Reads Horarios rows for one horario, empresa and month through uSp_FindHorarios and returns them
 * as a typed DSHorarios. GetHorarios runs the procedure on the constructor's connection, then
 * GetDSFTHorarios copies the first result table into the typed dataset.
 */
namespace Remuneraciones.DataAccess
{
    using Remuneraciones.DataSetFT;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public class Horarios
    {
        private SqlConnection _connection = null;

        public Horarios(SqlConnection connection)
        {
            this._connection = connection;
        }

        public DSHorarios GetHorarios(string idHorario, string idNumero, int mes)
        {
            DataSet set;
            try
            {
                // Unlike the other lookups, the ids are not turned to null when empty. Mes is
                // declared TinyInt, so a caller has to keep it within the byte range.
                set = Municipalidad.Utils.UtilsDB.ExecuteDataset(this._connection, CommandType.StoredProcedure, "uSp_FindHorarios", new SqlParameter[] { Municipalidad.Utils.UtilsDB.MP("@idHorario", SqlDbType.Char, 3, idHorario), Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.Char, 3, idNumero), Municipalidad.Utils.UtilsDB.MP("@Mes", SqlDbType.TinyInt, 0, mes) });
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return this.GetDSFTHorarios(set);
        }

        internal DSHorarios GetDSFTHorarios(DataSet ds)
        {
            DSHorarios dsFT = new DSHorarios();
            // Only the first result table is read, so a result with no rows gives an empty
            // DSHorarios.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataRow dataRow = dsFT.Tables[0].NewRow();
                // Copying follows the typed table's columns by name, so extra result columns are
                // dropped and missing ones make the indexer throw.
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
