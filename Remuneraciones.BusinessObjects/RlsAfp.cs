/*
 * Loads a DSAfp for idAfp and Mes. It opens the connection that Utils.GetAnoConnection chooses for
 * Ano, passes it to the data-access Afp class, and disposes the connection in finally whether or
 * not the query throws.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsAfp
    {
        #region RlsAfp Constructor

        public RlsAfp()
		{
		}

		#endregion
    	
    	#region LoadByID
    	public Remuneraciones.DataSetFT.DSAfp Load(string idAfp, int Mes, int Ano)
    	{
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Afp ad_Afp = new Remuneraciones.DataAccess.Afp(_conn);
                return ad_Afp.SelectByID(idAfp, Mes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The null check covers a failure inside GetConnection, where _conn was never
                // assigned.
                if (_conn != null)
                    _conn.Dispose();

            }
        }

    	#endregion
    }
}
