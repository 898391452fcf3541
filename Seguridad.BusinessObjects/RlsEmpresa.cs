/*
 * Reads Empresa rows and per-Empresa year data (DSEmpresaAno) from the Seguridad database. Each
 * method opens its own connection and hands it to the Empresa data-access object. It returns that
 * object's dataset and disposes the connection in finally, whether the query succeeded or threw.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;

using Municipalidad.Utils;
using Seguridad.SingleObjects;
using Seguridad.DataSetFT;
using Seguridad.DataAccess;
using Seguridad.BusinessObjects;


namespace Seguridad.BusinessObjects {
	public class RlsEmpresa{
		public RlsEmpresa(){}
			
		
		/// <summary>
		/// Load Empresas
		/// </summary>
		/// <returns>DSEmpresas</returns>
		public DSEmpresas LoadEmpresasAll(int idSistema, int idUsuario,bool Exist)
		{
			// Kept null until opened, so finally disposes only a connection that was actually
			// obtained.
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Empresa Empresa = new Empresa(sqlConnection);
								
				// idUsuario and Exist go straight to the query; how they shape the result is
				// decided in Empresa.SelectAll, not here.
				return Empresa.SelectAll(idSistema,idUsuario,Exist); 
			}
			catch(SqlErrorException SqlEx)
			{
				// SqlErrorException is caught on its own but rethrown just like any other
				// exception.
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
		/// Load Empresas
		/// </summary>
		/// <returns>DSEmpresas</returns>
		public DSEmpresas LoadEmpresasAll(int idSistema)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Empresa Empresa = new Empresa(sqlConnection);
								
				// Only idSistema is passed; this overload gives the query no user or Exist
				// argument.
				return Empresa.SelectAll(idSistema);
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
		/// Load Years
		/// </summary>
		/// <returns>DSEmpresaAno</returns>
		public DSEmpresaAno LoadEmpresasAno(string idEmpresa,int idSistema)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Empresa Empresa = new Empresa(sqlConnection);
				
				// The Empresa id is a string here, while the system id stays an int.
				return Empresa.SelectAno(idEmpresa,idSistema);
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
