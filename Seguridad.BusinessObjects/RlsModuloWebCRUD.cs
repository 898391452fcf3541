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
    public abstract class RlsModuloWebCRUD
    {
		/// <summary>
		/// Only set by the SglAuditoria constructor; the default constructor leaves it null.
		/// </summary>
		private SglAuditoria _sglAuditoria;
		
		/// <summary>
		/// RlsModuloWebCRUD default constructor
		/// </summary>
		
		public RlsModuloWebCRUD()
		{
		}

		/// <summary>
		/// RlsModuloWebCRUD constructor with SglAuditor as parameter
		/// </summary>
		
		public RlsModuloWebCRUD(SglAuditoria sglAuditoria)
		{
			this._sglAuditoria = sglAuditoria;
		}
		
		/// <summary>
		/// load a dataset all fields from ModuloWeb. 
		/// </summary>
		/// <returns>DSModuloWeb</returns>
		
		public DSModuloWeb LoadAll()
		{
			// ModuloWeb data lives under the SeguridadWeb connection string, not Seguridad as in
			// the UsuarioWeb and Permisos classes.
			SqlConnection sqlConnection = null;
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.SeguridadWeb));
				// Instance of ModuloWeb DataAccess 
				DataAccess.ModuloWeb moduloWeb = new DataAccess.ModuloWeb(sqlConnection);
				//Gets all the ModuloWeb from the datasource
				return moduloWeb.SelectAll();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				// The returned DSModuloWeb is already filled when the finally block disposes the
				// connection, so callers read it without an open connection.
				if (sqlConnection != null)
				sqlConnection.Dispose();
			}
		}
		
		
		/// <summary>
		/// load a dataset with all fields for specific ModuloWeb. 
		/// </summary>
		/// <returns>DSModuloWeb</returns>
		
		public DSModuloWeb LoadByID(int idModuloWeb)
		{
			SqlConnection sqlConnection = null;
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.SeguridadWeb));
				// Instance of ModuloWeb DataAccess 
				DataAccess.ModuloWeb moduloWeb = new DataAccess.ModuloWeb(sqlConnection);
				//Gets the ModuloWeb from the datasource
				return moduloWeb.SelectByID(idModuloWeb);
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
		/// Add a ModuloWeb.
		/// </summary>
		
		public int Add(SglModuloWeb sglModuloWeb)
		{
			// Returns the value from ModuloWeb.Insert, unlike the public Save, which discards its
			// result.
			return Save(sglModuloWeb,false);
		}
		
		/// <summary>
		/// Update a ModuloWeb. 
		/// </summary>
		/// <returns>void</returns>
		
		public void Save(SglModuloWeb sglModuloWeb)
		{
			Save(sglModuloWeb,true);
		}
		
		/// <summary>
		/// Delete a ModuloWeb. 
		/// </summary>
		/// <returns>void</returns>
		
		public void Delete(int idModuloWeb)
		{
			SqlConnection sqlConnection = null;
			SqlConnection sqlConnectionSistema = null;
			
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.SeguridadWeb));
				sqlConnectionSistema = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				
				// Only work done through a DataAccess object built on sqlTransaction is covered by
				// Commit and Rollback.
				using(SqlTransaction sqlTransaction = sqlConnection.BeginTransaction())
				{
					try
					{
						// Instance of ModuloWeb DataAccess 
						DataAccess.ModuloWeb moduloWeb = new DataAccess.ModuloWeb(sqlTransaction);
					
						//Will Delete the ModuloWeb
						moduloWeb.Delete(idModuloWeb);
						sqlTransaction.Commit();
					}
					catch(Exception ex)
					{
						sqlTransaction.Rollback();
						// Throw
						throw ex;
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
					sqlConnection.Dispose();
				if (sqlConnectionSistema != null)
					sqlConnectionSistema.Dispose();
			}
		}
		
		/// <summary>
		/// Save a ModuloWeb. 
		/// </summary>
		/// <returns>int</returns>
		private int Save(SglModuloWeb sglModuloWeb,bool operation)
		{
			// Shared by Add (operation false, insert) and the public Save (operation true,
			// update), so both get the same transaction handling.
			SqlConnection sqlConnection = null;
			SqlConnection sqlConnectionSistema = null;
			
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.SeguridadWeb));
				sqlConnectionSistema = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				
				using(SqlTransaction sqlTransaction = sqlConnection.BeginTransaction())
				{
					try
					{
						// Instance of ModuloWeb DataAccess 
						DataAccess.ModuloWeb moduloWeb = new DataAccess.ModuloWeb(sqlTransaction);
						int result;
												
						if(operation)
						{
							// Updates return int.MinValue because no identity is generated, so the
							// result is only meaningful for inserts.
							moduloWeb.Update(sglModuloWeb);
							// No Identity Added
							result = int.MinValue;
						}
						else
						{
							result = moduloWeb.Insert(sglModuloWeb);
						}
						sqlTransaction.Commit();
						return result;
					}
					catch(Exception ex)
					{
						sqlTransaction.Rollback();
						// Throw
						throw ex;

					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
					sqlConnection.Dispose();
				if (sqlConnectionSistema != null)
					sqlConnectionSistema.Dispose();
			}
		}
	}
}
