/*
 * Fetches sindicato data from the database chosen by Ano, passing idSindicato, idEmpresa and Mes
 * to DataLayer.Sindicatos.GetSindicatos. The connection is created per call and disposed in
 * finally, and any exception is rethrown after disposal.
 */
using System;

using DataLayer = Remuneraciones.DataAccess;
using DataSetFT = Remuneraciones.DataSetFT;
using All = Remuneraciones.DataSetFT;
using Municipalidad.Utils;

namespace Remuneraciones.BusinessObjects
{
	public class RlsSindicato
	{
		public RlsSindicato()
		{
		}

		public All.DSSindicatos LoadByID (string idSindicato, string idEmpresa,int Mes,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn= null;
			All.DSSindicatos _DSSindicatos;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Sindicatos rsSindicatos = new DataLayer.Sindicatos(sqlConn);
				_DSSindicatos = rsSindicatos.GetSindicatos(idSindicato,idEmpresa,Mes);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSSindicatos;
		}
	}
}
