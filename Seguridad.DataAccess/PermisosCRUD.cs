/*
 * Base for permission data access that keeps only a connection. Given a transaction, it stores
 * that transaction's connection and not the transaction itself.
 */
using System.Data.SqlClient;
using Municipalidad.Utils;
using Seguridad.DataSetFT;
using Seguridad.SingleObjects;

namespace Seguridad.DataAccess
{	
	public abstract class PermisosCRUD
	{
		#region Construtores
		private SqlConnection _connection = null;

		public PermisosCRUD(SqlConnection connection)	
		{
			_connection = connection;
		}
		public PermisosCRUD(SqlTransaction transaction)	
		{
			_connection = transaction.Connection;
		}
		#endregion Construtores
	}
}
