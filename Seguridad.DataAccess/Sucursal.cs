/*
 * Lists the branches of a company for a system through a stored procedure. It copies the first
 * result table into a typed DSSucursal, column by column, matching columns by name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Seguridad.SingleObjects;

using Seguridad.DataSetFT;
namespace Seguridad.DataAccess
{	
	public class Sucursal
	{
		#region Constructores
		private SqlConnection _connection = null;

    /// <summary>
    /// Leaves the connection null, and SelectAll then passes that null on.
    /// </summary>
    public Sucursal()
    {
      
    }
		public Sucursal(SqlConnection connection)	
		{
			_connection = connection;
		}

		#endregion Constructores
		#region Methods
		public DSSucursal SelectAll(string idEmpresa, int idSistema)
		{
			DataSet ds;
			try 
			{
				// The company code is sent as a four-character Char value.
				ds =  UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,	
					@"wSp_SucursalWebAll", 
						UtilsDB.MP("@idCodEmpresa", SqlDbType.Char, 4, idEmpresa ),
						UtilsDB.MP("@idSistema",  SqlDbType.Int, 4, idSistema)
					);
			}catch(Exception ex) {throw ex;}

			return GetDSFT(ds);
		}

		internal DSSucursal GetDSFT(DataSet ds)
		{
			DSSucursal newDS = new DSSucursal();
			DataRow newRow;
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				newRow	=	newDS.Tables[0].NewRow();
			
				foreach (DataColumn dc in newDS.Tables[0].Columns)
				{
					newRow[dc.ColumnName] = dr[dc.ColumnName];
				}
				
				// A row is added only after all of its typed columns are filled.
				newDS.Tables[0].Rows.Add(newRow);
			}
			return newDS;
		}
		#endregion Methods GetDSFT
	}
}
