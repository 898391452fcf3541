/*
 * Loads one country record by idPais from the database for year Ano, using a connection that
 * exists only for this call and is disposed in finally even when SelectByID throws.
 */
using System;
using DataLayer =Remuneraciones.DataAccess;
using DataSetFT=Remuneraciones.DataSetFT;
using All=Remuneraciones.DataSetFT;
using Municipalidad.Utils;

namespace Remuneraciones.BusinessObjects
{
	public class RlsPais
	{
		public RlsPais()
		{
		}

		public All.DSPais Load(int idPais, int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn= null;
			All.DSPais _DSPais;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Pais rsPais = new DataLayer.Pais(sqlConn);
				_DSPais = rsPais.SelectByID(idPais);
			}
			catch (Exception e)
			{
                throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSPais;
		}
	}
}
