/*
 * Wraps a SqlException, reusing its message and keeping it as InnerException.
 */
using System;
using System.Data.SqlClient;

namespace Municipalidad.Utils
{
	public class SqlErrorException : Exception
	{
		#region Constructor
		public SqlErrorException(SqlException ex) : base(ex.Message, ex)
		{
		}
		#endregion Constructor
	}
}
