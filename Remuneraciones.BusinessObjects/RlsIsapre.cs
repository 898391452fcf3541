/*
 * Loads a DSIsapre for idIsapre and Mes through the data-access Isapre class. It opens the
 * connection that Utils.GetAnoConnection selects for Ano and disposes it in finally even when the
 * query throws.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsIsapre
    {
        #region RlsIsapre Constructor

        public RlsIsapre()
		{
		}

		#endregion
    	
    	#region LoadByID
    	public Remuneraciones.DataSetFT.DSIsapre Load(string idIsapre, int Mes, int Ano)
    	{
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Isapre ad_Isapre = new Remuneraciones.DataAccess.Isapre(_conn);
                // Mes filters inside SelectByID, while Ano has already been used to choose the
                // database.
                return ad_Isapre.SelectByID(idIsapre, Mes);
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
