/*
 * Concrete data access for web modules. Both constructors forward the connection or transaction to
 * ModuloWebCRUD, which runs every query and write.
 */
using System.Data.SqlClient;
using Municipalidad.Utils;
using Seguridad.DataSetFT;
using Seguridad.SingleObjects;

namespace Seguridad.DataAccess
{	
	public class ModuloWeb : ModuloWebCRUD
	{
		#region Construtores
		private SqlConnection _connection = null;
		private SqlTransaction _transaction = null;

		public ModuloWeb(SqlConnection connection): base(connection)	
		{
			_connection = connection;
		}
		public ModuloWeb(SqlTransaction transaction) : base  (transaction)	
		{
			_transaction = transaction;
		}
		#endregion Construtores
	}
}
