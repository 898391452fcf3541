using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections;

using Municipalidad.Utils;
using Seguridad.SingleObjects;
using Seguridad.DataSetFT;
using Seguridad.DataAccess;
using Seguridad.BusinessObjects;

namespace Seguridad.BusinessObjects
{    
    public abstract class RlsUsuarioWebCRUD
    {
		/// <summary>
		/// Only set by the SglAuditoria constructor; the default constructor leaves it null and
		/// Delete passes it on as is.
		/// </summary>
		private SglAuditoria _sglAuditoria;
		
		/// <summary>
		/// RlsUsuarioWebCRUD default constructor
		/// </summary>
		
		public RlsUsuarioWebCRUD()
		{
		}

		/// <summary>
		/// RlsUsuarioWebCRUD constructor with SglAuditor as parameter
		/// </summary>
		
		public RlsUsuarioWebCRUD(SglAuditoria sglAuditoria)
		{
			this._sglAuditoria = sglAuditoria;
		}
		
		/// <summary>
		/// load a dataset all fields from UsuarioWeb. 
		/// </summary>
		/// <returns>DSUsuarioWeb</returns>
		
		public DSUsuarioWeb LoadAll()
		{
			SqlConnection sqlConnection = null;
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				// Instance of UsuarioWeb DataAccess 
				Seguridad.DataAccess.UsuarioWeb usuarioWeb = new Seguridad.DataAccess.UsuarioWeb(sqlConnection);
				//Gets all the UsuarioWeb from the datasource
				return usuarioWeb.SelectAll();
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
		/// load a dataset with all fields for specific UsuarioWeb. 
		/// </summary>
		/// <returns>DSUsuarioWeb</returns>
		
		public DSUsuarioWeb LoadByID(int idUsuarioWeb)
		{
			SqlConnection sqlConnection = null;
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				// Instance of UsuarioWeb DataAccess 
				Seguridad.DataAccess.UsuarioWeb usuarioWeb = new Seguridad.DataAccess.UsuarioWeb(sqlConnection);
				//Gets the UsuarioWeb from the datasource
				return usuarioWeb.SelectByID(idUsuarioWeb);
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
		/// Add a UsuarioWeb and its Empresas.
		/// </summary>
		
		public int Add(SglUsuarioWeb sglUsuarioWeb, int idSistema, ArrayList ListEmpresa)
		{
			// Returns the new idUsuarioWeb; every entry in ListEmpresa is linked to that id inside
			// the same transaction.
			return Save(sglUsuarioWeb, idSistema, ListEmpresa, false);
		}
		
		/// <summary>
		/// Update a UsuarioWeb and its Empresas. 
		/// </summary>
		/// <returns>void</returns>
		
		public void Save(SglUsuarioWeb sglUsuarioWeb, int idSistema, ArrayList ListEmpresa)
		{
			Save(sglUsuarioWeb, idSistema, ListEmpresa, true);
		}
		
		/// <summary>
		/// Delete a UsuarioWeb and insert Auditoria. 
		/// </summary>
		/// <returns>void</returns>
		
		public void Delete(int idUsuarioWeb)
		{
			SqlConnection sqlConnection = null;
			SqlConnection sqlConnectionSistema = null;
			
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				// The audit row is written on this second connection, outside sqlTransaction, so a
				// rollback of sqlTransaction does not undo it.
				sqlConnectionSistema = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				
				using(SqlTransaction sqlTransaction = sqlConnection.BeginTransaction())
				{
					try
					{
						// Instance of UsuarioWeb DataAccess 
						Seguridad.DataAccess.UsuarioWeb usuarioWeb = new Seguridad.DataAccess.UsuarioWeb(sqlTransaction);
					
						//Will Delete the UsuarioWeb
						usuarioWeb.Delete(idUsuarioWeb);

						//Will Insert the Auditoria
						Municipalidad.Utils.Auditoria auditoria = new Municipalidad.Utils.Auditoria(sqlConnectionSistema);
						// Runs only after usuarioWeb.Delete returns; if the delete throws, no
						// audit row is written.
						auditoria.Insert(_sglAuditoria);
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
		/// Save a UsuarioWeb and its Empresas. 
		/// </summary>
		/// <returns>int</returns>
		private int Save(SglUsuarioWeb sglUsuarioWeb, int idSistema, ArrayList ListEmpresa, bool operation)
		{
			SqlConnection sqlConnection = null;
			SqlConnection sqlConnectionSistema = null;
			
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				sqlConnectionSistema = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				
				// The user row and its Empresa links are written in one transaction, so a failure
				// on any link rolls back the user insert or update too.
				using(SqlTransaction sqlTransaction = sqlConnection.BeginTransaction())
				{
					try
					{
						// Instance of UsuarioWeb DataAccess 
						Seguridad.DataAccess.UsuarioWeb usuarioWeb = new Seguridad.DataAccess.UsuarioWeb(sqlTransaction);
						int result;
												
						if(operation)
						{
							usuarioWeb.Update(sglUsuarioWeb);
							
							// Update replaces the links: every Empresa link for this user and
							// idSistema is deleted, then the list is written again. An empty
							// ListEmpresa leaves the user with no Empresas for that system.
							usuarioWeb.UsuarioEmpresaDelete(sglUsuarioWeb.idUsuarioWeb, idSistema);
							// Each ListEmpresa item must be a string. Any other type, or a null
							// list, throws here, and the whole save is rolled back.
							foreach (string idEmpresa in ListEmpresa)
								usuarioWeb.UsuarioEmpresaSave(sglUsuarioWeb.idUsuarioWeb, idEmpresa.ToString(), idSistema);
							// No Identity Added
							result = int.MinValue;
						}
						else
						{
							// New links must use the id returned by Insert, because
							// sglUsuarioWeb.idUsuarioWeb is not read on this path.
							int idUsuarioNew = usuarioWeb.Insert(sglUsuarioWeb);
							foreach (string idEmpresa in ListEmpresa)
								usuarioWeb.UsuarioEmpresaSave(idUsuarioNew, idEmpresa.ToString(), idSistema);
							
							result = idUsuarioNew;
						}
						// Commit happens only after every link has been saved; disposing the
						// connection without it rolls the work back.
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
