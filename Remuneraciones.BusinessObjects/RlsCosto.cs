/*
 * Adds a browse query to RlsCostoCRUD. LoadBrowse picks the database with
 * Utils.GetAnoConnection(Ano), reads DSCosto rows for idEmpresa through the data-access Costo
 * class, and disposes the connection in finally.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsCosto : RlsCostoCRUD
    {
        #region RlsCosto Constructor

        public RlsCosto()
		{
		}

		#endregion

        public Remuneraciones.DataSetFT.DSCosto LoadBrowse(string idEmpresa, int Ano)
        {
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Costo ad_Costo = new Remuneraciones.DataAccess.Costo(_conn);
                // Ano only chooses the connection and is not passed to SelectBrowse. No Mes filter
                // applies here.
                return ad_Costo.SelectBrowse(idEmpresa);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_conn != null)
                    _conn.Dispose();

            }
        }
    }
}
