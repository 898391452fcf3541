/*
 * Reads branch (sucursal) records through uSp_SucursalSelectAll or uSp_SucursalSelectByPK into a
 * typed DSSucursal. The constructor stores either a connection or a transaction and leaves the
 * other null. Both fields go to ExecuteDataReader on every call. GetDSFT copies six named columns
 * per row, replaces NULLs with fixed values, and closes the reader after the last row.
 */
namespace Remuneraciones.DataAccess
{
	public abstract class SucursalCRUD
	{
		private System.Data.SqlClient.SqlConnection _connection = null;
		private System.Data.SqlClient.SqlTransaction _transaction = null;

		public SucursalCRUD(System.Data.SqlClient.SqlConnection connection)
		{
			_connection = connection;
		}

		public SucursalCRUD(System.Data.SqlClient.SqlTransaction transaction)
		{
			_transaction = transaction;
		}

		public Remuneraciones.DataSetFT.DSSucursal SelectAll()
		{
			System.Data.SqlClient.SqlDataReader dr;
			try
			{
				dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(_connection, _transaction, System.Data.CommandType.StoredProcedure, "uSp_SucursalSelectAll");
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(dr);
		}

		public Remuneraciones.DataSetFT.DSSucursal SelectByID(int idIdentity)
		{
			System.Data.SqlClient.SqlDataReader dr;
			try
			{
				// A key of int.MinValue is sent as null; for example, SelectByID(int.MinValue)
				// passes a null @idIdentity, while SelectByID(0) passes 0.
				dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(_connection, _transaction, System.Data.CommandType.StoredProcedure, "uSp_SucursalSelectByPK", 
					Municipalidad.Utils.UtilsDB.MP("@idIdentity", System.Data.SqlDbType.Int, 0, (idIdentity == int.MinValue ? null : (int?)idIdentity)));
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(dr);
		}

		internal Remuneraciones.DataSetFT.DSSucursal GetDSFT(System.Data.SqlClient.SqlDataReader dr)
		{
			Remuneraciones.DataSetFT.DSSucursal dataSet = new Remuneraciones.DataSetFT.DSSucursal();
			Remuneraciones.DataSetFT.DSSucursal.SucursalRow row;
			while (dr.Read())
			{
				row = dataSet.Sucursal.NewSucursalRow();
				row.IdNumero = (dr.IsDBNull(dr.GetOrdinal("IdNumero")) ? "" : dr.GetString(dr.GetOrdinal("IdNumero")));
				// Mes is read as a smallint, and a NULL Mes becomes Int16.MinValue (-32768), which
				// callers must treat as "no month".
				row.Mes = (dr.IsDBNull(dr.GetOrdinal("Mes")) ? System.Int16.MinValue : dr.GetInt16(dr.GetOrdinal("Mes")));
				row.idSucursal = (dr.IsDBNull(dr.GetOrdinal("idSucursal")) ? "" : dr.GetString(dr.GetOrdinal("idSucursal")));
				row.Nombre = (dr.IsDBNull(dr.GetOrdinal("Nombre")) ? "" : dr.GetString(dr.GetOrdinal("Nombre")));
				// CodigoInternet is the one column here that is absent from the Cargos mapping;
				// like the other strings, a NULL becomes "".
				row.CodigoInternet = (dr.IsDBNull(dr.GetOrdinal("CodigoInternet")) ? "" : dr.GetString(dr.GetOrdinal("CodigoInternet")));
				row.IdUser = (dr.IsDBNull(dr.GetOrdinal("IdUser")) ? "" : dr.GetString(dr.GetOrdinal("IdUser")));
				dataSet.Sucursal.AddSucursalRow(row);
			}
			// The reader is closed only after every row has been added to the data set.
			dr.Close();
			return dataSet;
		}
	}
}
