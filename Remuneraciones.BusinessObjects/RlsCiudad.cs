/*
 * Loads a DSCiudad for one idCiudad through the connection string registered under REMUNERACIONES.
 * No Mes or Ano takes part, so the lookup goes to the same configured connection string on every
 * call.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsCiudad
    {
        #region RlsCiudad Constructor

        public RlsCiudad()
		{
		}

		#endregion
    	
    	#region LoadByID
    	public Remuneraciones.DataSetFT.DSCiudad LoadByID(string idCiudad)
    	{
			SqlConnection _connRemuneraciones = null;
			
			try
			{
				_connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
				Remuneraciones.DataAccess.Ciudad ad_Ciudad = new Remuneraciones.DataAccess.Ciudad(_connRemuneraciones);
				return ad_Ciudad.SelectByID(idCiudad);
            }
			catch (Exception ex)
			{	
				throw ex;
			}
			finally
			{
				// This runs after the return value is computed or an exception is raised. It skips
				// Dispose when GetConnection threw before the variable was assigned.
				if (_connRemuneraciones != null)
					_connRemuneraciones.Dispose();
				
			}
        }

    	#endregion
    }
}
