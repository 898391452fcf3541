/*
 * Reads, inserts, updates and deletes web user records through stored procedures, holding either a
 * connection or a transaction depending on the constructor. Reads fetch a DataSet and copy its
 * first table into DSUsuarioWeb by column name. Writes share Save. int.MinValue is sent as null
 * for the user id and the user type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Seguridad.DataSetFT;
using Seguridad.SingleObjects;

namespace Seguridad.DataAccess
{	
	public abstract class UsuarioWebCRUD
	{
		#region Construtores
		/// <summary>
		/// Only the field that matches the constructor used is set. Reads pass both fields; writes
		/// pass only the transaction.
		/// </summary>
		private SqlConnection _connection = null;
		private SqlTransaction _transaction = null;

		public UsuarioWebCRUD(SqlConnection connection)	
		{
			_connection = connection;
		}
		public UsuarioWebCRUD(SqlTransaction transaction)	
		{
			_transaction = transaction;
		}
		#endregion Construtores

		#region Methods
		public DSUsuarioWeb  SelectAll()
		{
			DataSet ds;
			try 
			{
				ds =  UtilsDB.ExecuteDataset(_connection,_transaction,CommandType.StoredProcedure,	
					@"wSp_UsuarioWebSelectAll", (SqlParameter[])null);
			}catch(Exception ex) {throw ex;}

			return GetDSFT(ds);
		}

		public DSUsuarioWeb  SelectByID(int idUsuarioWeb)
		{
			DataSet ds;
			try 
			{
				// An id of int.MinValue is sent as null, leaving the procedure to decide what a
				// missing key returns.
				ds =  UtilsDB.ExecuteDataset(_connection, _transaction, CommandType.StoredProcedure,	
					"wSp_UsuarioWebSelectByPK", 
						UtilsDB.MP("@idUsuarioWeb",  SqlDbType.Int,0, idUsuarioWeb == int.MinValue?null: (object)idUsuarioWeb));
						
			}catch(Exception ex) {throw ex;}

			return GetDSFT(ds);
		}

		public int Insert(SglUsuarioWeb usuarioWeb )
		{
			return Save(usuarioWeb, false);
		}

		public void Update(SglUsuarioWeb usuarioWeb )
		{
			Save(usuarioWeb, true);
		}

		public void Delete(int idUsuarioWeb)
		{
			try
			{
				UtilsDB.ExecuteNonQueryReturn(_transaction, CommandType.StoredProcedure,	
					"wSp_UsuarioWebDelete", 
						UtilsDB.MP("@idUsuarioWeb", SqlDbType.Int,0, idUsuarioWeb == int.MinValue?null: (object)idUsuarioWeb));
			}catch(Exception ex) {throw ex;}
		}

		private int Save(SglUsuarioWeb usuarioWeb, bool operation )
		{
			int result;
			try 
			{
				result = UtilsDB.ExecuteNonQueryReturn(_transaction, CommandType.StoredProcedure,
					"wSp_UsuarioWebSave",
							UtilsDB.MP("@idUsuarioWeb", SqlDbType.Int, 0, usuarioWeb.idUsuarioWeb == int.MinValue?null: (object)usuarioWeb.idUsuarioWeb),
							UtilsDB.MP("@Rut", SqlDbType.VarChar, 8, usuarioWeb.Rut ),
							UtilsDB.MP("@DV", SqlDbType.Char, 1, usuarioWeb.DV ),
							UtilsDB.MP("@Nombre",  SqlDbType.VarChar, 50, usuarioWeb.Nombre ),
							UtilsDB.MP("@Paterno",SqlDbType.VarChar, 50, usuarioWeb.Paterno ),
              UtilsDB.MP("@Materno",SqlDbType.VarChar, 50, usuarioWeb.Materno ),
							UtilsDB.MP("@Mail", SqlDbType.VarChar, 100, usuarioWeb.Mail),
							UtilsDB.MP("@TipoUsuario", SqlDbType.Int, 0, usuarioWeb.TipoUsuario == int.MinValue?null: (object)usuarioWeb.TipoUsuario),
							UtilsDB.MP("@Habilitada", SqlDbType.Bit, 0, usuarioWeb.Habilitada ),
              UtilsDB.MP("@CambiarPasswordInicio",SqlDbType.Bit, 0, usuarioWeb.CambiarPasswordInicio ),
              UtilsDB.MP("@Contrasena",SqlDbType.VarChar, 40, usuarioWeb.Contrasena ),
							UtilsDB.MP("@SaltHash", SqlDbType.VarChar, 40, usuarioWeb.SaltHash )
					);
			}catch(Exception ex) {throw ex;}
			return result;
		}

		#endregion Methods

		#region Methods GetDSFT
		/// <summary>
		/// Copies each row of the first result table into DSUsuarioWeb, filling every typed column
		/// from the source column of the same name. Source columns with no typed counterpart are
		/// dropped, and a missing one makes the indexer throw.
		/// </summary>
		internal DSUsuarioWeb GetDSFT(DataSet ds)
		{
			DSUsuarioWeb newDS = new DSUsuarioWeb();
			DataRow newRow;
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				newRow	=	newDS.Tables[0].NewRow();
			
				foreach (DataColumn dc in newDS.Tables[0].Columns)
				{
					newRow[dc.ColumnName] = dr[dc.ColumnName];
				}
				
				newDS.Tables[0].Rows.Add(newRow);
			}
			return newDS;
		}

		#endregion Methods GetDSFT
	}
}
