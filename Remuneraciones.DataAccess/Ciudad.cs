/*
 * Ciudad data access that keeps its connection and gets all of its operations from CiudadCRUD.
 */
namespace Remuneraciones.DataAccess
{
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;

    public class Ciudad : CiudadCRUD
    {
        private SqlConnection _connection = null;

        public Ciudad(SqlConnection connection) : base(connection)
        {
            this._connection = connection;
        }
    }
}
