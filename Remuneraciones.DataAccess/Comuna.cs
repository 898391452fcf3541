/*
 * Comuna data access that keeps its connection and gets all of its operations from ComunaCRUD.
 */
namespace Remuneraciones.DataAccess
{
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;

    public class Comuna : ComunaCRUD
    {
        private SqlConnection _connection = null;

        public Comuna(SqlConnection connection) : base(connection)
        {
            this._connection = connection;
        }
    }
}
