/*
 * Finds a comuna by code through uSp_FindComuna and copies the first result table into a typed
 * DSComuna, matching columns by name.
 */
namespace Remuneraciones.DataAccess
{
	public abstract class ComunaCRUD
	{
		private System.Data.SqlClient.SqlConnection _connection = null;

		public ComunaCRUD(System.Data.SqlClient.SqlConnection connection)
		{
			_connection = connection;
		}

		public Remuneraciones.DataSetFT.DSComuna SelectByID(string idComuna)
		{
			System.Data.DataSet ds;
			try
			{
				// An empty code is sent as null. The parameter is declared VarChar of size 3.
				ds = Municipalidad.Utils.UtilsDB.ExecuteDataset(_connection, System.Data.CommandType.StoredProcedure, "uSp_FindComuna", 
					Municipalidad.Utils.UtilsDB.MP("@Cod_Comuna", System.Data.SqlDbType.VarChar, 3, (idComuna == "" ? null : idComuna)));
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			return GetDSFT(ds);
		}

		internal Remuneraciones.DataSetFT.DSComuna GetDSFT(System.Data.DataSet ds)
		{
			Remuneraciones.DataSetFT.DSComuna dataSet = new Remuneraciones.DataSetFT.DSComuna();
			System.Data.DataRow drDest;
			foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				drDest = dataSet.Tables[0].NewRow();
				// Each destination column is read by name from the source row, so a column missing
				// from the result raises an error; extra result columns are ignored.
				foreach(System.Data.DataColumn column in dataSet.Tables[0].Columns) drDest[column.ColumnName] = dr[column.ColumnName];
				dataSet.Tables[0].Rows.Add(drDest);
			}
			return dataSet;
		}
	}
}
