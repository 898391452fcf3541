/*
 * Loads a DSHaber for idEmpresa through the data-access HaberAnual class. It reads from the
 * database that Utils.GetAnoConnection picks for Ano and disposes the connection in finally.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsHaberAnual
    {
        #region RlsHaberAnual Constructor

        public RlsHaberAnual()
		{
		}

		#endregion
    	
    	#region LoadAll

    	public Remuneraciones.DataSetFT.DSHaber LoadAll(string idEmpresa, int Ano)
    	{
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.HaberAnual ad_HaberAnual = new Remuneraciones.DataAccess.HaberAnual(_conn);
                // No Mes is passed, so SelectAll receives only idEmpresa and returns whatever the
                // Ano database holds for it.
                return ad_HaberAnual.SelectAll(idEmpresa);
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
    	#endregion
    }
}
