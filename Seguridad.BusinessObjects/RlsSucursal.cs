/*
 * Loads the Sucursal rows for an Empresa within a system from the Seguridad database. It opens a
 * connection per call, passes it to the Sucursal data-access object and disposes it in finally.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;

using Municipalidad.Utils;
using Seguridad.SingleObjects;
using Seguridad.DataSetFT;
using Seguridad.DataAccess;
using Seguridad.BusinessObjects;

namespace Seguridad.BusinessObjects
{
	public class RlsSucursal{
		public RlsSucursal(){}
			
		
		/// <summary>
		/// Load
		/// </summary>
		/// <returns>DSSucursal</returns>
		public DSSucursal LoadSucursalAll(string idEmpresa,int idSistema)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Sucursal sucursal = new Sucursal(sqlConnection);
								
				// Both arguments go through unchanged; if the connection cannot be opened, nothing
				// is returned and the exception propagates.
				return sucursal.SelectAll(idEmpresa,idSistema); 
			}
			catch(SqlErrorException SqlEx)
			{
				throw SqlEx;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
				sqlConnection.Dispose();
			}
		}
	}
}
