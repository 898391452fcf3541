/*
 * Reads, inserts, updates and deletes web module records through stored procedures, holding either
 * a connection or a transaction depending on the constructor. Reads return a data reader that
 * GetDSFT copies into a typed DSModuloWeb. Writes go through the shared Save, where a flag decides
 * whether the key is sent. int.MinValue stands for a missing integer both ways: it is sent as null
 * and read back in place of null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Seguridad.DataSetFT;
using Seguridad.SingleObjects;

namespace Seguridad.DataAccess
{	
	public abstract class ModuloWebCRUD
	{
		#region Construtores
		/// <summary>
		/// Only one of these two fields is set, by whichever constructor ran; the other stays null.
		/// Reads pass both fields along.
		/// </summary>
		private SqlConnection _connection = null;
		private SqlTransaction _transaction = null;

		public ModuloWebCRUD(SqlConnection connection)	
		{
			_connection = connection;
		}
		public ModuloWebCRUD(SqlTransaction transaction)	
		{
			_transaction = transaction;
		}
		#endregion Construtores

		#region Methods
		public DSModuloWeb SelectAll()
		{
			SqlDataReader dr;
			try 
			{
				dr =  UtilsDB.ExecuteDataReader(_connection,_transaction,CommandType.StoredProcedure,	
					@"wSp_ModuloWebSelectAll", (SqlParameter[])null);
			}catch(Exception ex) {throw ex;}

			return GetDSFT(dr);
		}

		public DSModuloWeb SelectByID(int idModuloWeb)
		{
			SqlDataReader dr;
			try 
			{
				// An id of int.MinValue is sent as null, which leaves the handling of a missing
				// key to the procedure.
				dr =  UtilsDB.ExecuteDataReader(_connection, _transaction, CommandType.StoredProcedure,	
					"wSp_ModuloWebSelectByPK", 
						UtilsDB.MP("@idModuloWeb",  SqlDbType.Int,0, idModuloWeb == int.MinValue?null: (object)idModuloWeb)
				);
			}catch(Exception ex) {throw ex;}

			return GetDSFT(dr);
		}

		public int Insert(SglModuloWeb moduloWeb )
		{
			return Save(moduloWeb, false);
		}

		public void Update(SglModuloWeb moduloWeb )
		{
			Save(moduloWeb, true);
		}

		public void Delete(int idModuloWeb)
		{
			try
			{
				// Delete, like Save, passes only the transaction and not the connection.
				UtilsDB.ExecuteNonQueryReturn(_transaction, CommandType.StoredProcedure,	
					"wSp_ModuloWebDelete", 
						UtilsDB.MP("@idModuloWeb", SqlDbType.Int, 0, idModuloWeb == int.MinValue?null: (object)idModuloWeb)
				);
			}catch(Exception ex) {throw ex;}
		}

		private int Save(SglModuloWeb moduloWeb, bool operation )
		{
			///int		idModuloWeb,
			///int		idSistema,
			///string	Link,
			///string	NombreDisplay,
			///int?		Nivel
			///int    idNivelAnterior
			///bool    EnableInAdmin
			///bool    EnableInUser

			int result;
			try 
			{
				result = UtilsDB.ExecuteNonQueryReturn(_transaction, CommandType.StoredProcedure,
					"wSp_ModuloWebSave",
							operation?UtilsDB.MP("@idModuloWeb", SqlDbType.Int, 0, moduloWeb.idModuloWeb == int.MinValue?null: (object)moduloWeb.idModuloWeb):null,
							UtilsDB.MP("@idSistema", SqlDbType.Int,0, moduloWeb.idSistema == int.MinValue?null:(object)moduloWeb.idSistema),
							UtilsDB.MP("@Link",SqlDbType.VarChar,200, moduloWeb.Link ),
							UtilsDB.MP("@NombreDisplay", SqlDbType.VarChar, 50, moduloWeb.NombreDisplay ),
							UtilsDB.MP("@Nivel", SqlDbType.Int, 0, moduloWeb.Nivel == int.MinValue?null: (object)moduloWeb.Nivel ),
              UtilsDB.MP("@idNivelAnterior", SqlDbType.Int, 0, moduloWeb.idNivelAnterior == int.MinValue?null: (object)moduloWeb.idNivelAnterior ),
              UtilsDB.MP("@EnableInAdmin", SqlDbType.Bit, 0, moduloWeb.EnableInAdmin ),
              UtilsDB.MP("@EnableInUser", SqlDbType.Bit, 0, moduloWeb.EnableInUser )
					);
			}catch(Exception ex) {throw ex;}
			return result;
		}

		#endregion Methods

		#region Methods GetDSFT
		/// <summary>
		/// Builds one typed row per record, mapping null columns to int.MinValue for integers, to
		/// an empty string for text and to false for the two flags. A fresh row is created after
		/// each add, because a DataRow that belongs to its table cannot be added again. The last
		/// fresh row is never added. The reader is closed once every record has been read.
		/// </summary>
		internal DSModuloWeb GetDSFT(SqlDataReader dr)
		{
			DSModuloWeb ds = new DSModuloWeb();
			DSModuloWeb.ModuloWebRow drRow = ds.ModuloWeb.NewModuloWebRow();
			
			while (dr.Read())
			{
				drRow.idModuloWeb	=	dr.IsDBNull(dr.GetOrdinal("idModuloWeb"))?int.MinValue:dr.GetInt32(dr.GetOrdinal("idModuloWeb"));
				drRow.idSistema		=	dr.IsDBNull(dr.GetOrdinal("idSistema"))?int.MinValue:dr.GetInt32(dr.GetOrdinal("idSistema"));
				drRow.Link			=	dr.IsDBNull(dr.GetOrdinal("Link"))?"":dr.GetString(dr.GetOrdinal("Link"));
				drRow.NombreDisplay	=	dr.IsDBNull(dr.GetOrdinal("NombreDisplay"))?"":dr.GetString(dr.GetOrdinal("NombreDisplay"));
				drRow.Nivel			=	dr.IsDBNull(dr.GetOrdinal("Nivel"))?int.MinValue:dr.GetInt32(dr.GetOrdinal("Nivel"));
        drRow.idNivelAnterior			=	dr.IsDBNull(dr.GetOrdinal("idNivelAnterior"))?int.MinValue:dr.GetInt32(dr.GetOrdinal("idNivelAnterior"));
        drRow.EnableInAdmin			= !dr.IsDBNull(dr.GetOrdinal("EnableInAdmin")) && dr.GetBoolean(dr.GetOrdinal("EnableInAdmin"));
        drRow.EnableInUser = !dr.IsDBNull(dr.GetOrdinal("EnableInUser")) && dr.GetBoolean(dr.GetOrdinal("EnableInUser"));
				ds.ModuloWeb.AddModuloWebRow(drRow);
				drRow = ds.ModuloWeb.NewModuloWebRow();
			}
			dr.Close();
			return ds;
		}

		#endregion Methods
	}
}
