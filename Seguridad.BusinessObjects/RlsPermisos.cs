/*
 * Loads the permissions a user holds in a system from the Seguridad database, optionally with a
 * Sucursal id as well. Each overload opens a connection and passes it to the Permisos data-access
 * object. It returns that object's dataset and disposes the connection in finally.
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
	public class RlsPermisos	
		:RlsPermisosCRUD
	{
		public RlsPermisos()
		{
		}
		
		public DSPermisosByUsuarioAndSistema LoadPermisos(int idSistema,int idUsuario)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Permisos Permisos = new Permisos(sqlConnection);
				
				// Both ids are passed unchanged; an unknown pair simply yields whatever dataset
				// SelectPermisos builds.
				return Permisos.SelectPermisos(idSistema,idUsuario);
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
		
		/// <summary>
		/// Same flow as the two-argument overload, but idSucursal is also handed to
		/// Permisos.SelectPermisos.
		/// </summary>
		public DSPermisosByUsuarioAndSistema LoadPermisos(int idSistema,int idUsuario,string idSucursal)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Permisos Permisos = new Permisos(sqlConnection);
				
				return Permisos.SelectPermisos(idSistema,idUsuario,idSucursal);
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
