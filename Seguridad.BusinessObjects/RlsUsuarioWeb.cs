/*
 * Adds user-level operations to the inherited UsuarioWeb record CRUD: replacing a user's Empresa,
 * Sucursal and permission assignments, changing a password, searching users, and loading users or
 * Sucursales by various keys. All work goes through the UsuarioWeb data-access object on the
 * Seguridad connection. The assignment-saving methods share one pattern: inside a single
 * transaction they delete the user's existing rows, then insert one row per list entry, so the
 * stored set ends up matching the lists passed in. Any failure rolls back, leaving the earlier
 * assignments in place.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections;

using Municipalidad.Utils;
using Seguridad.SingleObjects;
using Seguridad.DataSetFT;
using Seguridad.DataAccess;


namespace Seguridad.BusinessObjects 
{
	/// <summary>
	/// LoadAll, LoadByID, Add, Save and Delete for the user record itself are inherited from
	/// RlsUsuarioWebCRUD.
	/// </summary>
	public class RlsUsuarioWeb
		: Seguridad.BusinessObjects.RlsUsuarioWebCRUD
	{
		public RlsUsuarioWeb()
		{
		}
		
		/// <summary>
		/// Replaces the user's Empresas for one system. ArrayEmpresa must hold strings: foreach
		/// casts each element to string, so any other element type throws and rolls everything
		/// back.
		/// </summary>
		public void UsuarioEmpresaSave(int idUsuarioWeb, int idSistema, ArrayList ArrayEmpresa)
		{
			SqlConnection sqlConnection = null;
			// Declared outside try so the catch can roll back; it stays null when opening the
			// connection failed, which the catch checks.
			SqlTransaction sqlTransaction = null;

			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));				
				sqlTransaction = sqlConnection.BeginTransaction();

					
				// Instance of UsuarioWeb DataAccess 
				DataAccess.UsuarioWeb usuarioWeb = new UsuarioWeb(sqlTransaction);

				// Clearing first makes this a full replacement rather than an append; the delete
				// is given idSistema, so it is scoped by system as well as by user.
				usuarioWeb.UsuarioEmpresaDelete(idUsuarioWeb, idSistema);
				// An empty list commits with only the delete, leaving the user with no Empresas
				// for this system.
				foreach (string idEmpresa in ArrayEmpresa)
					usuarioWeb.UsuarioEmpresaSave(idUsuarioWeb, idEmpresa, idSistema);

				// Commit only after every insert has succeeded; until then none of the changes are
				// committed.
				sqlTransaction.Commit();
			}
			catch(Exception ex)
			{
				if (sqlTransaction != null)
					sqlTransaction.Rollback();
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
				sqlConnection.Dispose();
			}
		}

		/// <summary>
		/// Guarda los datos actualizados de sucursales de un usuario	
		/// </summary>
		/// <param name="idUsuarioWeb"></param>
		/// <param name="ArraySucursal"></param>
		public void UsuarioSucursalSave(int idUsuarioWeb, ArrayList ArraySucursal)
		{
			SqlConnection sqlConnection = null;
			SqlTransaction sqlTransaction = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
				sqlTransaction = sqlConnection.BeginTransaction();

				// Instance of UsuarioWeb DataAccess 
				DataAccess.UsuarioWeb usuarioWeb = new UsuarioWeb(sqlTransaction);

				// Unlike the Empresa delete, this call takes no system id, so every Sucursal
				// assignment of the user is cleared before the new ones are written.
				usuarioWeb.UsuarioSucursalDelete(idUsuarioWeb);
				// Each element must be a string; an empty list leaves the user with no Sucursales
				// once committed.
				foreach (string idSucursal in ArraySucursal)
					usuarioWeb.UsuarioSucursalSave(idUsuarioWeb, idSucursal);

				sqlTransaction.Commit();
			}
			catch(Exception ex)
			{
				if (sqlTransaction != null)
					sqlTransaction.Rollback();
				throw ex;
			}
			finally
			{
				if (sqlConnection != null)
					sqlConnection.Dispose();
			}
		}

		/// <summary>
		/// Cambio de password de usuario
		/// </summary>
		/// <param name="idUsuario"></param>
		/// <param name="Password"></param>
		/// <param name="SaltHash"></param>
		public void ChangePassword (int idUsuario, string Password, string SaltHash)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				// Instance of UsuarioWeb DataAccess 
				DataAccess.UsuarioWeb usuarioWeb = new UsuarioWeb(sqlConnection);
				// Password and SaltHash are passed through unchanged, and this method computes
				// neither; it is a single call with no transaction.
				usuarioWeb.ChangePassword(idUsuario, Password, SaltHash);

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
		/// Busqueda de usuario
		/// </summary>
		/// <param name="Rut"></param>
		/// <param name="Nombre"></param>
		/// <param name="Paterno"></param>
		/// <param name="Materno"></param>
		/// <returns></returns>
		public DSUsuarioWeb Filter(string Rut, string Nombre, string Paterno, string Materno)
		{
			SqlConnection sqlConnection = null;
			try
			{
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));

				// Instance of UsuarioWeb DataAccess 
				DataAccess.UsuarioWeb usuarioWeb = new UsuarioWeb(sqlConnection);

				// All four criteria go straight to UsuarioWeb.Filter; how empty or null values are
				// handled is decided there.
				return usuarioWeb.Filter(Rut,Nombre,Paterno,Materno);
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
		/// Loads users by an integer Empresa RUT, a user name and a system id, opening the
		/// connection in its own try before querying.
		/// </summary>
		public DSUsuarioByEmpresaAndTrabajador LoadUsuarioByEmpresaAndTrabajador(int RutEmpresa,string Usuario,int Sistema)
		{
			SqlConnection sqlConnection = null;
			try
			{ 
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
			}
			catch
			{
				// A connection failure is replaced by this fixed message, so the caller sees it
				// instead of the underlying error; query failures in the next try are rethrown as
				// they are.
				throw new Exception("Ocurrio un error al conectarse con la Base de datos de Seguridad.");
			}

			// The connection already exists at this point, so this finally disposes it after both
			// success and query failure.
			try
			{ 	
				// Instance of UsuarioWeb DataAccess 
				Seguridad.DataAccess.UsuarioWeb UsuarioWeb = new Seguridad.DataAccess.UsuarioWeb(sqlConnection);
				
				//Gets the users from the datasource
				return UsuarioWeb.SelectUsuarioByEmpresaAndTrabajador(RutEmpresa,Usuario,Sistema);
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
		/// Same two-stage connect-then-query pattern as the method above, keyed only by the user
		/// name.
		/// </summary>
		public DSUsuarioWeb LoadUsuarioByTrabajador(string Usuario)
		{
			SqlConnection sqlConnection = null;
			try
			{ 
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
			}
			catch
			{
				throw new Exception("Ocurrio un error al conectarse con la Base de datos de Seguridad.");
			}

			try
			{ 	
				// Instance of UsuarioWeb DataAccess 
				Seguridad.DataAccess.UsuarioWeb UsuarioWeb = new Seguridad.DataAccess.UsuarioWeb(sqlConnection);
				
				//Gets the users from the datasource
				return UsuarioWeb.SelectUsuarioByTrabajador(Usuario);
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
		/// Rewrites all of a user's assignments in one transaction: Empresas for idSistema, then
		/// all Sucursales, then all permissions, each by delete-then-insert. A failure at any step
		/// rolls back all three, so the user cannot be left with new Empresas but old permissions.
		/// </summary>
		public void UsuarioPermisosSave(int idUsuarioWeb, int idSistema, ArrayList ArrayEmpresa, ArrayList ArraySucursal, DSPermisos wPermisos)
		{
			SqlConnection sqlConnection = null;
			try
			{
				//Gets an opened connection
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
								
				// The using block disposes the transaction after either Commit or Rollback.
				using(SqlTransaction sqlTransaction = sqlConnection.BeginTransaction())
				{
					try
					{
						// Instance of UsuarioWeb DataAccess 
						DataAccess.UsuarioWeb sqlDAUsuarioWeb = new UsuarioWeb(sqlTransaction);

						//Save Empresa
						sqlDAUsuarioWeb.UsuarioEmpresaDelete(idUsuarioWeb, idSistema);
						foreach (string idEmpresa in ArrayEmpresa)
							sqlDAUsuarioWeb.UsuarioEmpresaSave(idUsuarioWeb, idEmpresa, idSistema);

						//Save Sucursal
						sqlDAUsuarioWeb.UsuarioSucursalDelete(idUsuarioWeb);
						foreach (string idSucursal in ArraySucursal)
							sqlDAUsuarioWeb.UsuarioSucursalSave(idUsuarioWeb, idSucursal);
		
						//Save Permisos
						sqlDAUsuarioWeb.UsuarioPermisosDelete(idUsuarioWeb);
						// Each PermisosWeb row becomes one permission pairing a Sucursal with a
						// ModuloWeb for this user; an empty table leaves the user with no
						// permissions.
						foreach(DSPermisos.PermisosWebRow wPermisosRow in wPermisos.PermisosWeb.Rows)
							sqlDAUsuarioWeb.UsuarioPermisoSave(wPermisosRow.idSucursalWeb, wPermisosRow.idModuloWeb, idUsuarioWeb);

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
		/// Loads the user's Sucursales within one Empresa and system, returning the same DSSucursal
		/// type as RlsSucursal.LoadSucursalAll.
		/// </summary>
		public DSSucursal LoadUsuarioSucursal(string idEmpresa, int idUsuario, int idSistema)
		{
			SqlConnection sqlConnection = null;

			try
			{ 
				// Abre conexión
				sqlConnection = UtilsDB.GetConnection(UtilsConnectionManager.GetConnection(eConnectionString.Seguridad));
			
				// Instance of UsuarioWeb DataAccess 
				Seguridad.DataAccess.UsuarioWeb UsuarioWeb = new Seguridad.DataAccess.UsuarioWeb(sqlConnection);
				
				// Retorna el Dataset del Usuario seleccionado
				return UsuarioWeb.SelectUsuarioSucursal(idEmpresa, idUsuario, idSistema);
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
