/*
 * Looks up a country by number through a stored procedure and returns it as a typed DSPais
 * dataset. SelectByID runs the query on the connection given to the constructor and passes the
 * untyped result to GetDSFT, which copies it row by row.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;

using Municipalidad.Utils;
using Remuneraciones.DataSetFT;

#endregion

namespace Remuneraciones.DataAccess
{
    public class Pais 
    {
        /// <summary>
        /// Set once by the constructor and used by the query; this class never opens or closes it.
        /// </summary>
        private SqlConnection _connection = null;

        /// <summary>
        /// Constructor de la Clase que recibe como parámetro la conexión.
        /// </summary>
        /// <param name="connection"></param>
        public Pais(SqlConnection connection) { _connection = connection; }

        //--------------------------------------------------------
        // Métodos de acceso a los datos (Alimentación del Dataset)
        //--------------------------------------------------------

        public DSPais SelectByID(int idPais)
        {
            DataSet ds;
            try
            {
                // A value of int.MinValue is sent as a database null; any other number goes
                // through as an Int parameter.
                SqlParameter[] prm = new SqlParameter[] { UtilsDB.MP("@Mes", SqlDbType.Int, 0, idPais == int.MinValue ? null : (object)idPais) };

                ds = UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure, "uSp_FindPais", prm);
            }
            catch (Exception ex) { throw ex; }
            return GetDSFT(ds);
        }
        //--------------------------------------------------------
        // Paso de datasets a datasets tipados
        //--------------------------------------------------------
        internal DSPais GetDSFT(DataSet ds)
        {
            DSPais dsAux = new DSPais();
            DataRow drDest;

            foreach (DataRow drOri in ds.Tables[0].Rows)
            {
                drDest = dsAux.Tables[0].NewRow();

                // Values are copied by the typed table's column names, so each of them must exist
                // in the first result table; extra result columns are ignored.
                foreach (DataColumn dc in dsAux.Tables[0].Columns) drDest[dc.ColumnName] = drOri[dc.ColumnName];

                dsAux.Tables[0].Rows.Add(drDest);
            }
            return dsAux;
        }
    }
}
