/*
 * Looks up a user's permissions for a system, optionally narrowed to a branch. It runs one of two
 * stored procedures on the stored connection and copies the first result table into a
 * DSPermisosByUsuarioAndSistema. Both overloads share the same copy helper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Seguridad.DataSetFT;
using Seguridad.SingleObjects;

namespace Seguridad.DataAccess
{	
	public class Permisos : PermisosCRUD
	{
		#region Construtores
		/// <summary>
		/// This class's own copy of the connection, used by both queries; the base class keeps a
		/// separate one.
		/// </summary>
		private SqlConnection _connection = null;

		public Permisos(SqlConnection connection): base(connection)	
		{
			_connection = connection;
		}
		#endregion Construtores

		#region Methods
    public DSPermisosByUsuarioAndSistema SelectPermisos(int idSistema, int IdUsuario)
    {
      DataSet ds;
      try
      {
        ds = UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,
          "wSp_PermisosByUsuarioAndSistema",
          UtilsDB.MP("@idSistema", SqlDbType.Int, 4, idSistema),
          UtilsDB.MP("@idUsuario", SqlDbType.Int, 4, IdUsuario)
          );
      }
      catch (Exception ex) { throw ex; }

      return GetPermisosByUsuarioAndSistemaDSFT(ds);
    }

    public DSPermisosByUsuarioAndSistema SelectPermisos(int idSistema, int IdUsuario, string idSucursal)
    {
      DataSet ds;
      try
      {
        // The branch variant calls a different procedure and sends the branch code as VarChar of
        // size 3.
        ds = UtilsDB.ExecuteDataset(_connection, CommandType.StoredProcedure,
          "wSp_PermisosSucursalByUsuarioAndSistema",
          UtilsDB.MP("@idSistema", SqlDbType.Int, 4, idSistema),
          UtilsDB.MP("@idUsuario", SqlDbType.Int, 4, IdUsuario),
          UtilsDB.MP("@idSucursal", SqlDbType.VarChar, 3, idSucursal)
          );
      }
      catch (Exception ex) { throw ex; }

      return GetPermisosByUsuarioAndSistemaDSFT(ds);
    }

    internal DSPermisosByUsuarioAndSistema GetPermisosByUsuarioAndSistemaDSFT(DataSet ds)
    {
      DSPermisosByUsuarioAndSistema newDS = new DSPermisosByUsuarioAndSistema();
      // When the procedure returns no result set, an empty typed dataset is returned instead of
      // indexing Tables[0].
      if (ds.Tables.Count == 0) return newDS;
      DataRow newRow;
      foreach (DataRow dr in ds.Tables[0].Rows)
      {
        newRow = newDS.Tables[0].NewRow();

        foreach (DataColumn dc in newDS.Tables[0].Columns)
        {
          // Columns are taken from the typed table and matched by name, so each one must exist in
          // the source row.
          newRow[dc.ColumnName] = dr[dc.ColumnName];
        }

        newDS.Tables[0].Rows.Add(newRow);
      }
      return newDS;
    }
		#endregion Methods
	}
}
