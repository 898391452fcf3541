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
    /// <summary>
    /// Base for auditoria business operations. Each method opens its own Seguridad connection and
    /// disposes it before returning, so no connection is shared between calls.
    /// </summary>
    public abstract class RlsAuditoriaCRUD
    {    
		public RlsAuditoriaCRUD()
		{
		}
		
		
		/// <summary>
		/// load a dataset all fields from Auditoria. 
		/// </summary>
		/// <returns>DSAuditoria</returns>
		
		public Municipalidad.Utils.DSAuditoria LoadAll()
		{
			// Declared outside the try so the finally block can dispose it. It stays null if
			// GetConnection throws, which is why the finally checks for null.
			SqlConnection sqlConnection = null;
			try
			{
 				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

 				Auditoria auditoria = new Auditoria(sqlConnection);
				
				
				//Gets all the Auditoria
				return auditoria.SelectAll();
			}
			catch(Exception ex)
			{
				// Throw
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
				sqlConnection.Dispose();
			}
		}
		
		
		/// <summary>
		/// load a dataset with all fields for specific Auditoria. 
		/// </summary>
		/// <returns>DSAuditoria</returns>
		
		public Municipalidad.Utils.DSAuditoria LoadByID(int idAuditoria)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Auditoria auditoria = new Auditoria(sqlConnection);
				
				//Gets the Auditoria by id
				return auditoria.SelectByID(idAuditoria);
			}
			catch(Exception ex)
			{
				// Throw
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
				sqlConnection.Dispose();
			}
		}
		
		
		/// <summary>
		/// Add a SglAuditoria. 
		/// </summary>
		/// <returns>int</returns>
		
		public int Add(SglAuditoria sglAuditoria)
		{
			// false selects the insert path of Save, so the result is whatever Insert returns.
			return Save(sglAuditoria,false);
		}
		
		/// <summary>
		/// Update a SglAuditoria. 
		/// </summary>
		/// <returns>void</returns>
		
		public void Save(SglAuditoria sglAuditoria)
		{
			// true selects the update path, and its int.MinValue result is discarded here.
			Save(sglAuditoria,true);
		}


		/// <summary>
		/// Delete a Auditoria. 
		/// </summary>
		/// <returns>void</returns>
		
		public void Delete(int idAuditoria)
		{
			SqlConnection sqlConnection = null;
			
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				Auditoria auditoria = new Auditoria(sqlConnection);
				
				auditoria.Delete(idAuditoria);
			}
			catch(Exception ex)
			{
				// Throw
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
				sqlConnection.Dispose();
			}
		}


		/// <summary>
		/// Save a Auditoria. 
		/// </summary>
		/// <returns>int</returns>
		private int Save(SglAuditoria sglAuditoria,bool operation)
		{
			SqlConnection sqlConnection = null;
			
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				
				Auditoria auditoria = new Auditoria(sqlConnection);
				
				if(operation)
				{
					auditoria.Update(sglAuditoria);
					// Update yields no value, so int.MinValue is returned as the "no id" marker
					// this code uses for missing integers.
					return int.MinValue;
				} 
				else
				{
					return auditoria.Insert(sglAuditoria);
				}
			}
			catch(Exception ex)
			{
				// Throw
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
