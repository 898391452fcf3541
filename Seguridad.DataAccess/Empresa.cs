/*
 * Reads companies and company years for a system through stored procedures run on the connection
 * given at construction. Each query method runs one procedure. It then hands the returned DataSet
 * to a copy helper, which fills a typed dataset column by column, matching columns by name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Seguridad.SingleObjects;

using Seguridad.DataSetFT;
namespace Seguridad.DataAccess
{	
	public class Empresa
	{
		#region Constructores
		/// <summary>
		/// Connection used by every query. This class only stores it and never opens or closes it.
		/// </summary>
		private SqlConnection _connection = null;

		public Empresa(SqlConnection connection)	
		{
			_connection = connection;
		}

		#endregion Constructores
		#region Methods
		/// <summary>
		/// Lists companies for a system and a web user. Exist is sent as a bit, and what it selects
		/// is left to the procedure.
		/// </summary>
		public DSEmpresas SelectAll(int idSistema, int idUsuario, bool Exist )
		{
			DataSet ds;
			try 
			{
				ds =  UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,	
					@"wSp_Empresas", 
						UtilsDB.MP("@idSistema", SqlDbType.Int, 4, idSistema ),
						UtilsDB.MP("@idUsuarioWeb",  SqlDbType.Int, 4, idUsuario),
						UtilsDB.MP("@Exist",  SqlDbType.Bit, 0, Exist)
					);
			}catch(Exception ex) {throw ex;}

			return GetDSFT(ds);
		}

    public DSEmpresas SelectAll(int idSistema)
    {
      DataSet ds;
      try
      {
        ds = UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,
          @"wSp_EmpresasAll", 
          UtilsDB.MP("@idSistema", SqlDbType.Int, 4, idSistema));
      }
      catch (Exception ex) { throw ex; }

      return GetDSFT(ds);
    }

		/// <summary>
		/// Copies every row of the first result table into DSEmpresas, filling each typed column
		/// from the source column of the same name. If the source lacks one of those columns, the
		/// row indexer throws; extra source columns are ignored.
		/// </summary>
		internal DSEmpresas GetDSFT(DataSet ds)
		{
			DSEmpresas newDS = new DSEmpresas();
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

    public DSEmpresaAno SelectAno(string idEmpresa, int idSistema)
    {
      DataSet ds;
      try
      {
        // @Ano is always sent as 0, so callers choose only the company code, which is sent as a
        // four-character Char, and the system.
        ds = UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,
          @"uSp_ExisteAnoEmpresa",
          UtilsDB.MP("@idSistema", SqlDbType.Int, 4, idSistema),
          UtilsDB.MP("@idCodEmpresa", SqlDbType.Char, 4, idEmpresa),
          UtilsDB.MP("@Ano", SqlDbType.Int, 0, 0));
      }
      catch (Exception ex) { throw ex; }

      return GetDSFTAno(ds);
    }

    /// <summary>
    /// Same column-by-name copy as GetDSFT, but it targets DSEmpresaAno.
    /// </summary>
    internal DSEmpresaAno GetDSFTAno(DataSet ds)
    {
      DSEmpresaAno newDS = new DSEmpresaAno();
      DataRow newRow;
      foreach (DataRow dr in ds.Tables[0].Rows)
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
