/*
 * Wraps the web-user stored procedures through the shared UtilsDB helper: saving and deleting a
 * user's permissions, company links and branch links, changing a password, and searching users.
 * Each instance keeps either the connection or the transaction given to its constructor, and also
 * hands it to the base class. The Save and Delete methods give UtilsDB only the transaction, while
 * the queries and the password change give it both fields. Query results come back as an untyped
 * DataSet, and the first table is copied row by row into a typed dataset.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seguridad.SingleObjects;
using Municipalidad.Utils;
using Seguridad.DataSetFT;

namespace Seguridad.DataAccess {
	public class UsuarioWeb : UsuarioWebCRUD  {

		/// <summary>
		/// Only one of these two fields is set, depending on which constructor ran. The other stays
		/// null.
		/// </summary>
		private SqlConnection _connection = null;
		private SqlTransaction _transaction = null;
		
		public UsuarioWeb(SqlConnection connection): base(connection) {
			_connection = connection;
		}

		public UsuarioWeb(SqlTransaction transaction) : base (transaction) {
			_transaction = transaction;
		}

		/// <summary>
		/// Writes pass only _transaction to UtilsDB, so an instance built from a connection passes
		/// null here. The same holds for every other Save and Delete method below.
		/// </summary>
		public void UsuarioPermisoSave( int idSucursal, int idModulo, int idUsuario ) {
			try {
				UtilsDB.ExecuteNonQuery(_transaction, CommandType.StoredProcedure, "wSp_UsuarioPermisoSave",
							UtilsDB.MP("@idSucursalWeb",	SqlDbType.Int,    0 , idSucursal),
							UtilsDB.MP("@idModuloWeb",		SqlDbType.Int,	  4 , idModulo),
							UtilsDB.MP("@idUsuarioWeb",		SqlDbType.Int,	  0 , idUsuario));
			}catch(Exception exc) {
				throw exc;
			}
		}

		public void UsuarioEmpresaSave( int idUsuario, string idCodEmpresa, int idSistema) {
			try {
				UtilsDB.ExecuteNonQuery(_transaction, CommandType.StoredProcedure, "wSp_UsuarioEmpresaSave",
							UtilsDB.MP("@idUsuarioWeb",	SqlDbType.Int,    0 , idUsuario),
							UtilsDB.MP("@idCodEmpresa",	SqlDbType.VarChar,	  4 , idCodEmpresa),
							UtilsDB.MP("@idSistema",	SqlDbType.Int,	  0 , idSistema));
			}catch(Exception exc) {
				throw exc;
			}
		}
		
		public void UsuarioSucursalSave( int idUsuario, string idSucursal) {
			try {
				UtilsDB.ExecuteNonQuery(_transaction, CommandType.StoredProcedure, "wSp_UsuarioSucursalSave",
							UtilsDB.MP("@idUsuarioWeb",	SqlDbType.Int,    0 , idUsuario),
							UtilsDB.MP("@idSucursalWeb",	SqlDbType.Int,	  0 , idSucursal));
			}catch(Exception exc) {
				throw exc;
			}
		}

		/// <summary>
		/// This delete is scoped by both user and system. UsuarioSucursalDelete and
		/// UsuarioPermisosDelete take only the user id.
		/// </summary>
		public void UsuarioEmpresaDelete( int idUsuario, int idSistema ) {
			try {
				UtilsDB.ExecuteNonQuery(_transaction, CommandType.StoredProcedure, "wSp_UsuarioEmpresaDeleteByUsuarioAndSistema",
							UtilsDB.MP("@idUsuarioWeb",	SqlDbType.Int,    0 , idUsuario),
							UtilsDB.MP("@idSistema",	SqlDbType.Int,	  0 , idSistema));
			}catch(Exception exc) {
				throw exc;
			}
		}

		public void UsuarioSucursalDelete( int idUsuario ) {
			try {
				UtilsDB.ExecuteNonQuery(_transaction, CommandType.StoredProcedure, "wSp_UsuarioSucursalDelete",
							UtilsDB.MP("@idUsuarioWeb",	SqlDbType.Int,    0 , idUsuario));
			}catch(Exception exc) {
				throw exc;
			}
		}

		public void UsuarioPermisosDelete(int idUsuario) {
			try {
				UtilsDB.ExecuteNonQuery(_transaction, CommandType.StoredProcedure, "wSp_UsuarioPermisosDelete",
							UtilsDB.MP("@idUsuarioWeb",	SqlDbType.Int,    0 , idUsuario));
			}catch(Exception exc) {
				throw exc;
			}
		}

		/// <summary>
		/// int.MinValue stands for "no user" and an empty string for "no value", and each is sent
		/// as a null parameter. For example, ChangePassword(int.MinValue, "", "") sends three
		/// nulls.
		/// </summary>
		public void ChangePassword(int idUsuario, string Password,string SaltHash) {
			try {
				UtilsDB.ExecuteNonQueryReturn(_connection, _transaction, CommandType.StoredProcedure, "wSP_UsuarioWebCambiarContrasena",
							UtilsDB.MP("@idUsuarioWeb", SqlDbType.Int, 0,  (idUsuario == int.MinValue ? null :(object)idUsuario)),
							UtilsDB.MP("@Password",		SqlDbType.VarChar, 40, (Password == "" ? null: Password)),
							UtilsDB.MP("@SaltHash",		SqlDbType.VarChar, 40, (SaltHash == "" ? null: SaltHash)));
			} catch(Exception exc) {
				throw exc;
			}
		}

		public DSUsuarioWeb Filter(string Rut, string Nombre, string Paterno, string Materno) {
			DataSet ds;
			try {
				ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "wSp_UsuarioWebFilter", 
							UtilsDB.MP("@Rut", SqlDbType.VarChar, 8, (Rut == "" ? null: Rut)),
							UtilsDB.MP("@Nombre", SqlDbType.VarChar, 50, (Nombre == "" ? null: Nombre)),
							UtilsDB.MP("@Paterno", SqlDbType.VarChar, 50, (Paterno == "" ? null: Paterno)),
							UtilsDB.MP("@Materno", SqlDbType.VarChar, 50, (Materno == "" ? null: Materno)));	
			} catch(Exception exc){
				throw exc;
			}
			return GetDSFT(ds);			
		}

		public DSUsuarioWeb SelectUsuarioByTrabajador(string Rut) {
			DataSet ds;
			try {
				ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "wSp_UsuarioByTrabajador",
						UtilsDB.MP("@RutTrabajador", SqlDbType.VarChar, 8, (Rut == "" ? null:Rut)));
			} catch(Exception exc) {
				throw exc;
			}
			return GetDSFT(ds);			
		}

		/// <summary>
		/// Usuario is passed exactly as given, unlike in Filter, so an empty string goes to the
		/// procedure as an empty string rather than null.
		/// </summary>
		public DSUsuarioByEmpresaAndTrabajador SelectUsuarioByEmpresaAndTrabajador(int RutEmpresa, string Usuario, int Sistema) {
			DataSet ds;
			try {
				ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "wSp_UsuarioByEmpresaAndTrabajador",
						UtilsDB.MP("@RutEmpresa", SqlDbType.Int, 0, RutEmpresa),
						UtilsDB.MP("@RutTrabajador", SqlDbType.VarChar, 8, Usuario),
						UtilsDB.MP("@idSistema", SqlDbType.Int, 0, Sistema));
			} catch(Exception exc) {
				throw exc;
			}
			return GetDSFTUsuarioByEmpresaTrabajador(ds);			
		}

		/// <summary>
		/// Copies each row of the first result table into the typed dataset's first table, matching
		/// columns by name. Only columns the typed table defines are read, and a typed column
		/// absent from the source makes the row indexer throw. An empty result gives an empty typed
		/// dataset.
		/// </summary>
		internal DSUsuarioByEmpresaAndTrabajador GetDSFTUsuarioByEmpresaTrabajador(DataSet ds) {
			DSUsuarioByEmpresaAndTrabajador result = new DSUsuarioByEmpresaAndTrabajador();
			DataRow destRow;
			foreach(DataRow row in ds.Tables[0].Rows) {
				destRow = result.Tables[0].NewRow();
				foreach(DataColumn column in result.Tables[0].Columns) destRow[column.ColumnName] = row[column.ColumnName];
				result.Tables[0].Rows.Add(destRow);
			}
			return result;			
		}

		public DSSucursal SelectUsuarioSucursal(string idEmpresa, int idUsuario, int idSistema) {
			DataSet ds;
			try {
				ds = UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure, "wSp_UsuarioSucursal",
						UtilsDB.MP("@idCodEmpresa", SqlDbType.VarChar, 4, idEmpresa),
						UtilsDB.MP("@idUsuario", SqlDbType.Int, 0, idUsuario),
						UtilsDB.MP("@idSistema", SqlDbType.Int, 0, idSistema));
			} catch(Exception exc) {
				throw exc;
			}
			return GetDSFTUsuarioSucursal(ds);					
		}

		/// <summary>
		/// Uses the same name-matched copy as GetDSFTUsuarioByEmpresaTrabajador, but the target is
		/// DSSucursal. For example, if the source has columns A, B and C and DSSucursal defines A
		/// and B, then C is dropped.
		/// </summary>
		internal DSSucursal GetDSFTUsuarioSucursal(DataSet ds) {
			DSSucursal result = new DSSucursal();
			DataRow destRow;
			foreach(DataRow row in ds.Tables[0].Rows) {
				destRow = result.Tables[0].NewRow();
				foreach(DataColumn column in result.Tables[0].Columns) destRow[column.ColumnName] = row[column.ColumnName];
				result.Tables[0].Rows.Add(destRow);
			}
			return result;			
		}

	}
}
