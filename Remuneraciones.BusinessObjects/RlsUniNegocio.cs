/*
 * Extends RlsUniNegocioCRUD with LoadBrowse, which reads the UniNegocio browse list for idEmpresa
 * from the database chosen by Ano through DataAccess.UniNegocio, disposing the per-call connection
 * in finally and rethrowing any failure.
 */
using System.Data.SqlClient;
using System;
using Remuneraciones.DataSetFT;
using Municipalidad.Utils;

namespace Remuneraciones.BusinessObjects
{
	public class RlsUniNegocio : RlsUniNegocioCRUD
	{
		public RlsUniNegocio()
		{
		}

		public DSUniNegocio LoadBrowse(string idEmpresa,int Ano)
		{
			SqlConnection sqlConn= null;
			DSUniNegocio _DSUniNegocio;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				Remuneraciones.DataAccess.UniNegocio rsUNegocio = new Remuneraciones.DataAccess.UniNegocio(sqlConn);
				_DSUniNegocio = rsUNegocio.SelectBrowse(idEmpresa);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSUniNegocio;		
		}
	}
}
