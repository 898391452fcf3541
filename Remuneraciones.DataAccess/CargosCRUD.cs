/*
 * Reads cargo records through two stored procedures and copies each result row into a typed
 * DSCargos data set. A subclass passes either a connection or a transaction to the constructor,
 * and the field not set stays null. Both fields are handed to every ExecuteDataReader call. Both
 * public selects end in GetDSFT, which reads the reader to the end and closes it.
 */
namespace Remuneraciones.DataAccess
{
	public abstract class CargosCRUD
	{
		private System.Data.SqlClient.SqlConnection _connection = null;
		private System.Data.SqlClient.SqlTransaction _transaction = null;

		public CargosCRUD(System.Data.SqlClient.SqlConnection connection)
		{
			_connection = connection;
		}

		public CargosCRUD(System.Data.SqlClient.SqlTransaction transaction)
		{
			_transaction = transaction;
		}

		public Remuneraciones.DataSetFT.DSCargos SelectAll()
		{
			System.Data.SqlClient.SqlDataReader dr;
			try
			{
				dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(_connection, _transaction, System.Data.CommandType.StoredProcedure, "uSp_CargosSelectAll");
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(dr);
		}

		public Remuneraciones.DataSetFT.DSCargos SelectByID(string idNumero, string idCargo, int Mes)
		{
			System.Data.SqlClient.SqlDataReader dr;
			try
			{
				// Empty strings and int.MinValue mean "no value" and are sent as null, so
				// SelectByID("", "A01", int.MinValue) sends null, "A01" and null.
				dr = Municipalidad.Utils.UtilsDB.ExecuteDataReader(_connection, _transaction, System.Data.CommandType.StoredProcedure, "uSp_FindCargos", 
					Municipalidad.Utils.UtilsDB.MP("@idNumero", System.Data.SqlDbType.VarChar, 3, (idNumero == "" ? null : idNumero)),
					Municipalidad.Utils.UtilsDB.MP("@idCargo", System.Data.SqlDbType.VarChar, 3, (idCargo == "" ? null : idCargo)),
					Municipalidad.Utils.UtilsDB.MP("@Mes", System.Data.SqlDbType.Int, 0, (Mes == int.MinValue ? null : (int?)Mes)));
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(dr);
		}

		internal Remuneraciones.DataSetFT.DSCargos GetDSFT(System.Data.SqlClient.SqlDataReader dr)
		{
			Remuneraciones.DataSetFT.DSCargos dataSet = new Remuneraciones.DataSetFT.DSCargos();
			Remuneraciones.DataSetFT.DSCargos.CargosRow row;
			while (dr.Read())
			{
				row = dataSet.Cargos.NewCargosRow();
				// A NULL column becomes "" or Int16.MinValue, so callers test for those values
				// rather than DBNull. GetString and GetInt16 require the columns to be string and
				// smallint types.
				row.IdNumero = (dr.IsDBNull(dr.GetOrdinal("IdNumero")) ? "" : dr.GetString(dr.GetOrdinal("IdNumero")));
				row.Mes = (dr.IsDBNull(dr.GetOrdinal("Mes")) ? System.Int16.MinValue : dr.GetInt16(dr.GetOrdinal("Mes")));
				row.idCargo = (dr.IsDBNull(dr.GetOrdinal("idCargo")) ? "" : dr.GetString(dr.GetOrdinal("idCargo")));
				row.Nombre = (dr.IsDBNull(dr.GetOrdinal("Nombre")) ? "" : dr.GetString(dr.GetOrdinal("Nombre")));
				row.IdUser = (dr.IsDBNull(dr.GetOrdinal("IdUser")) ? "" : dr.GetString(dr.GetOrdinal("IdUser")));
				dataSet.Cargos.AddCargosRow(row);
			}
			// The reader is closed only here, after the last row is read, so the method that
			// opened it never closes it itself.
			dr.Close();
			return dataSet;
		}
	}
}
