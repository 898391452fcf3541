/*
 * Fetches union (sindicato) records through uSp_FindSindicatos and copies the first result table
 * into a typed DSSindicatos by column name. The constructor accepts only a connection; there is no
 * transaction path.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Remuneraciones.DataAccess
{
	public class Sindicatos
	{
		private SqlConnection _connection = null;
		public Sindicatos(SqlConnection connection)
		{
			 _connection = connection;
		}

		public Remuneraciones.DataSetFT.DSSindicatos GetSindicatos(string idSindicatos, string idNumero, int mes)
		{
			DataSet ds;
			try
			{
				// Unlike the CRUD classes, the arguments are passed through unchanged, so an empty
				// string is sent as an empty string and not as null. @Mes is declared TinyInt,
				// which in SQL Server holds 0 to 255.
				ds = Municipalidad.Utils.UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure, "uSp_FindSindicatos", 
															Municipalidad.Utils.UtilsDB.MP("@idSindicatos", SqlDbType.Char, 3, idSindicatos),
															Municipalidad.Utils.UtilsDB.MP("@idNumero", SqlDbType.Char, 3, idNumero),
															Municipalidad.Utils.UtilsDB.MP("@Mes", SqlDbType.TinyInt, 0, mes));
			}
			catch(Exception exc)
			{
				throw exc;
			}
			return  this.GetDSFTSindicatos(ds);
		}

		internal Remuneraciones.DataSetFT.DSSindicatos GetDSFTSindicatos(DataSet ds)
		{
			Remuneraciones.DataSetFT.DSSindicatos dataSet = new Remuneraciones.DataSetFT.DSSindicatos();
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				DataRow drDest = dataSet.Tables[0].NewRow();
				// Every column of the typed table must exist in the result, because each one is
				// read from the source row by name.
				foreach(DataColumn column in dataSet.Tables[0].Columns) drDest[column.ColumnName] = dr[column.ColumnName];
				dataSet.Tables[0].Rows.Add(drDest);
			}
			return dataSet;
		}
	}
}
