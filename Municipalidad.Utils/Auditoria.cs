using System;
using System.Data;
using System.Data.SqlClient;
using Seguridad.SingleObjects;

namespace Municipalidad.Utils
{
	/// <summary>
	/// Gives stored-procedure access to audit rows over a caller-supplied connection. This class
	/// never opens or closes it, so it must already be open.
	/// </summary>
	public class Auditoria
	{
		#region Construtores
		private SqlConnection _connection = null;

		public Auditoria(SqlConnection connection)
		{
			_connection = connection;
		}
		#endregion Construtores

		#region Methods
		public DSAuditoria SelectAll()
		{
			DataSet ds;
			try
			{
				// The cast passes a null array rather than an array holding one null.
				// CreateCommand skips a null array.
				ds = UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,
					"uSp_AuditoriaSelectAll", (SqlParameter[])null);
			}catch(Exception ex) {throw ex;}

			return GetDSFT(ds);
		}

		public DSAuditoria SelectByID(int idAuditoria)
		{
			DataSet ds;
			try
			{
				ds = UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,
					"uSp_AuditoriaSelectByID",
						UtilsDB.MP("@idAuditoria", SqlDbType.Int, 0, idAuditoria));
			}catch(Exception ex) {throw ex;}

			return GetDSFT(ds);
		}

		public int Insert(SglAuditoria auditoria)
		{
			// A null record returns int.MinValue without touching the database.
			if (auditoria == null) return int.MinValue;
			return Save(auditoria, false);
		}

		public void Update(SglAuditoria auditoria)
		{
			Save(auditoria, true);
		}

		public void Delete(int idAuditoria)
		{
			try
			{
				UtilsDB.ExecuteNonQueryReturn(_connection, CommandType.StoredProcedure,
					"uSp_AuditoriaDelete",
						UtilsDB.MP("@idAuditoria", SqlDbType.Int, 0, idAuditoria));
			}catch(Exception ex) {throw ex;}
		}

		private int Save(SglAuditoria auditoria, bool operation)
		{
			int result;
			try
			{
				// operation true updates and false inserts. On insert the id slot is null and
				// CreateCommand drops it, so no @idAuditoria is sent. The result is the
				// procedure's RETURN value, not a row count.
				result = UtilsDB.ExecuteNonQueryReturn(_connection, CommandType.StoredProcedure,
					operation ? "uSp_AuditoriaUpdate" : "uSp_AuditoriaInsert",
						operation ? UtilsDB.MP("@idAuditoria", SqlDbType.Int, 0, auditoria.idAuditoria) : null,
						UtilsDB.MP("@idSistema", SqlDbType.Int, 0, auditoria.idSistema),
						UtilsDB.MP("@idUsuario", SqlDbType.Int, 0, auditoria.idUsuario),
						UtilsDB.MP("@Fecha", SqlDbType.DateTime, 0, auditoria.Fecha),
						UtilsDB.MP("@idRegistro", SqlDbType.Int, 0, auditoria.idRegistro == int.MinValue?null: (object)auditoria.idRegistro),
						UtilsDB.MP("@Descripcion", SqlDbType.VarChar, 500, auditoria.Descripcion),
						UtilsDB.MP("@Accion", SqlDbType.VarChar, 50, auditoria.Accion),
						UtilsDB.MP("@CodigoRegistro", SqlDbType.VarChar, 50, auditoria.CodigoRegistro));
			}catch(Exception ex) {throw ex;}
			return result;
		}
		#endregion Methods

		#region Methods GetDSFT
		/// <summary>
		/// Copies values by the typed table's column names. Each name must exist in the result set
		/// or the row indexer throws; extra result columns are ignored.
		/// </summary>
		internal DSAuditoria GetDSFT(DataSet ds)
		{
			DSAuditoria newDS = new DSAuditoria();
			DataRow newRow;
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				newRow = newDS.Tables[0].NewRow();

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
