/*
 * Loads a DSApv for idApv and Mes through the data-access Apv class. It uses the connection that
 * Utils.GetAnoConnection picks for Ano and releases it in finally even when the query throws.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsApv
    {
        #region RlsApv Constructor

        public RlsApv()
		{
		}

		#endregion
    	
    	#region LoadByID
    	public Remuneraciones.DataSetFT.DSApv Load(string idApv, int Mes, int Ano)
    	{
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Apv ad_Apv = new Remuneraciones.DataAccess.Apv(_conn);
                // SelectByID gets only idApv and Mes. Ano has already been used to choose which
                // database to connect to.
                return ad_Apv.SelectByID(idApv, Mes);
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
