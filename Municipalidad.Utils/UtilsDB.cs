/*
 * Static ADO.NET helpers that open a connection, build a parameter, and run a command into a
 * DataSet, a reader, an affected-row count or a return value. Every executor builds its command
 * through CreateCommand, which takes the transaction's connection when a transaction is given.
 * Every SqlException raised inside is rethrown as SqlErrorException. The caller owns the
 * connections and readers it gets and must close them.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Municipalidad.Utils
{
	public class UtilsDB
	{
		#region Conexion
		/// <summary>
		/// Returns the connection already open; a failed Open surfaces as SqlErrorException.
		/// </summary>
		public static SqlConnection GetConnection(string connectionString)
		{
			SqlConnection connection = new SqlConnection(connectionString);
			try
			{
				connection.Open();
			}
			catch(SqlException ex) { throw new SqlErrorException(ex); }
			return connection;
		}
		#endregion Conexion

		#region Parametros
		public static SqlParameter MP(string nombre, SqlDbType tipo, int largo, object valor)
		{
			SqlParameter prm = new SqlParameter(nombre, tipo, largo);
			// Only a C# null becomes DBNull.Value, so SQL receives NULL; for example, MP("@id",
			// SqlDbType.Int, 4, null) sends NULL.
			prm.Value = (valor == null) ? DBNull.Value : valor;
			return prm;
		}
		#endregion Parametros

		#region Ejecucion
		public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return ExecuteDataset(connection, null, commandType, commandText, commandParameters);
		}

		// Con la transaccion, si la hay, en vez de la conexion
		public static DataSet ExecuteDataset(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			DataSet ds = new DataSet();
			try
			{
				SqlDataAdapter da = new SqlDataAdapter(CreateCommand(connection, transaction, commandType, commandText, commandParameters));
				// SqlDataAdapter opens a closed connection for the fill and closes it again; each
				// result set becomes one table of the DataSet.
				da.Fill(ds);
			}
			catch(SqlException ex) { throw new SqlErrorException(ex); }
			return ds;
		}

		public static SqlDataReader ExecuteDataReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return ExecuteDataReader(connection, null, commandType, commandText, commandParameters);
		}

		public static SqlDataReader ExecuteDataReader(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			try
			{
				// The connection must already be open, and the reader is returned open for the
				// caller to close.
				return CreateCommand(connection, transaction, commandType, commandText, commandParameters).ExecuteReader();
			}
			catch(SqlException ex) { throw new SqlErrorException(ex); }
		}

		public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			try
			{
				// Needs a non-null transaction, whose connection runs the command; returns the
				// rows affected.
				return CreateCommand(transaction.Connection, transaction, commandType, commandText, commandParameters).ExecuteNonQuery();
			}
			catch(SqlException ex) { throw new SqlErrorException(ex); }
		}

		public static int ExecuteNonQueryReturn(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return ExecuteNonQueryReturn(connection, null, commandType, commandText, commandParameters);
		}

		public static int ExecuteNonQueryReturn(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return ExecuteReturn(CreateCommand(connection, transaction, commandType, commandText, commandParameters));
		}

		public static int ExecuteNonQueryReturn(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return ExecuteReturn(CreateCommand(transaction.Connection, transaction, commandType, commandText, commandParameters));
		}
		#endregion Ejecucion

		#region Metodos privados
		private static SqlCommand CreateCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
		{
			// When a transaction is given, the connection argument is ignored.
			SqlCommand cmd = new SqlCommand(commandText, (transaction == null) ? connection : transaction.Connection, transaction);
			cmd.CommandType = commandType;
			// A null array and null entries are skipped, so callers can pass optional parameters
			// as null.
			if (commandParameters != null)
				foreach (SqlParameter prm in commandParameters)
					if (prm != null) cmd.Parameters.Add(prm);
			return cmd;
		}

		private static int ExecuteReturn(SqlCommand cmd)
		{
			// Adds a ReturnValue parameter and reads it after execution; for a stored procedure,
			// that is its RETURN status.
			SqlParameter prmReturn = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			prmReturn.Direction = ParameterDirection.ReturnValue;
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch(SqlException ex) { throw new SqlErrorException(ex); }
			return Convert.ToInt32(prmReturn.Value);
		}
		#endregion Metodos privados
	}
}
