/*
 * Finds a city by code through uSp_FindCiudad and copies the first result table into a typed
 * DSCiudad, matching columns by name.
 */
namespace Remuneraciones.DataAccess
{
	public abstract class CiudadCRUD
	{
		private System.Data.SqlClient.SqlConnection _connection = null;

		public CiudadCRUD(System.Data.SqlClient.SqlConnection connection)
		{
			_connection = connection;
		}

		public Remuneraciones.DataSetFT.DSCiudad SelectByID(string idCiudad)
		{
			System.Data.DataSet ds;
			try
			{
				// An empty code is sent as null; a code of any other length is passed as given.
				ds = Municipalidad.Utils.UtilsDB.ExecuteDataset(_connection, System.Data.CommandType.StoredProcedure, "uSp_FindCiudad", 
					Municipalidad.Utils.UtilsDB.MP("@Cod_Ciudad", System.Data.SqlDbType.VarChar, 2, (idCiudad == "" ? null : idCiudad)));
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(ds);
		}

		internal Remuneraciones.DataSetFT.DSCiudad GetDSFT(System.Data.DataSet ds)
		{
			Remuneraciones.DataSetFT.DSCiudad dataSet = new Remuneraciones.DataSetFT.DSCiudad();
			System.Data.DataRow drDest;
			foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				drDest = dataSet.Tables[0].NewRow();
				// Only the typed table's columns are copied, each looked up by name in the source
				// row, so each must appear in the procedure's result; other result columns are
				// dropped.
				foreach(System.Data.DataColumn column in dataSet.Tables[0].Columns) drDest[column.ColumnName] = dr[column.ColumnName];
				dataSet.Tables[0].Rows.Add(drDest);
			}
			return dataSet;
		}
	}
}
