/*
 * Reads cost-centre records through uSp_CostoSelectAll or uSp_CostoSelectByPK into a typed
 * DSCosto. The constructor takes either a connection or a transaction and leaves the other null.
 * Both fields go to ExecuteDataReader on every call. GetDSFT turns each reader row into a CostoRow
 * and closes the reader when done.
 */
namespace Remuneraciones.DataAccess
{
	public abstract class CostoCRUD
	{
		private System.Data.SqlClient.SqlConnection _connection = null;
		private System.Data.SqlClient.SqlTransaction _transaction = null;

		public CostoCRUD(System.Data.SqlClient.SqlConnection connection)
		{
			_connection = connection;
		}

		public CostoCRUD(System.Data.SqlClient.SqlTransaction transaction)
		{
			_transaction = transaction;
		}

		public Remuneraciones.DataSetFT.DSCosto SelectAll()
		{
			System.Data.SqlClient.SqlDataReader dr;
			try
			{
				dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(_connection, _transaction, System.Data.CommandType.StoredProcedure, "uSp_CostoSelectAll");
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(dr);
		}

		public Remuneraciones.DataSetFT.DSCosto SelectByID(int idIdentity)
		{
			System.Data.SqlClient.SqlDataReader dr;
			try
			{
				// int.MinValue means "no key" and is sent as null; any other number, including 0,
				// is sent unchanged.
				dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(_connection, _transaction, System.Data.CommandType.StoredProcedure, "uSp_CostoSelectByPK", 
					Municipalidad.Utils.UtilsDB.MP("@idIdentity", System.Data.SqlDbType.Int, 0, (idIdentity == int.MinValue ? null : (int?)idIdentity)));
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(dr);
		}

		internal Remuneraciones.DataSetFT.DSCosto GetDSFT(System.Data.SqlClient.SqlDataReader dr)
		{
			Remuneraciones.DataSetFT.DSCosto dataSet = new Remuneraciones.DataSetFT.DSCosto();
			Remuneraciones.DataSetFT.DSCosto.CostoRow row;
			while (dr.Read())
			{
				row = dataSet.Costo.NewCostoRow();
				// NULLs become "", so to callers an empty string and a database NULL look the
				// same. This mapping has no Mes column, unlike the Cargos and Sucursal mappings.
				row.IdNumero = (dr.IsDBNull(dr.GetOrdinal("IdNumero")) ? "" : dr.GetString(dr.GetOrdinal("IdNumero")));
				row.idCentro = (dr.IsDBNull(dr.GetOrdinal("idCentro")) ? "" : dr.GetString(dr.GetOrdinal("idCentro")));
				row.Nombre = (dr.IsDBNull(dr.GetOrdinal("Nombre")) ? "" : dr.GetString(dr.GetOrdinal("Nombre")));
				row.IdUser = (dr.IsDBNull(dr.GetOrdinal("IdUser")) ? "" : dr.GetString(dr.GetOrdinal("IdUser")));
				dataSet.Costo.AddCostoRow(row);
			}
			// The reader is closed after the loop, so the selects above hand over an open reader
			// and rely on this call to finish with it.
			dr.Close();
			return dataSet;
		}
	}
}
