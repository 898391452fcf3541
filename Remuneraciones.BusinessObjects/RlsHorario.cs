/*
 * Loads a DSHorarios for idHorario, idEmpresa and Mes through the data-access Horarios class. It
 * uses the connection chosen for Ano and disposes it in finally.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsHorario
    {
        #region RlsHorario Constructor

        public RlsHorario()
		{
		}

		#endregion
    	
    	#region LoadByID
    	public Remuneraciones.DataSetFT.DSHorarios LoadByID(string idHorario, string idEmpresa, int Mes, int Ano)
    	{
			SqlConnection _conn = null;
			
			try
			{
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Horarios ad_Horario = new Remuneraciones.DataAccess.Horarios(_conn);
                // The data-access call here is GetHorarios rather than SelectByID, but it takes
                // the same connection and filters by Mes in the same way.
                return ad_Horario.GetHorarios(idHorario, idEmpresa, Mes);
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
