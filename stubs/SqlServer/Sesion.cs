// Stand-in for Microsoft SQL Server: one client connection. Its login opens a PostgreSQL connection to
// the database of the same name in lower case; SQL batches, procedure calls (RPC), sp_executesql and
// transactions go to that connection, and PostgreSQL's answers and errors go back as TDS tokens.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServer
{
	public class Sesion
	{
		private const string PostgreSql = "Host=/var/run/postgresql;Username=postgres";
		/// <summary>"base.funcion" -> "setof" or the type the function returns (pg_proc).</summary>
		private static readonly ConcurrentDictionary<string, string> Retornos = new ConcurrentDictionary<string, string>();
		/// <summary>"base.funcion" -> its result columns declared with the domain tinyint (sent as TINYINT).</summary>
		private static readonly ConcurrentDictionary<string, HashSet<string>> Bytes = new ConcurrentDictionary<string, HashSet<string>>();
		private readonly TcpClient _cliente;
		private readonly CanalTds _canal;
		private NpgsqlConnection _pg;
		private NpgsqlTransaction _tx;
		private long _numeroTx;
		private string _base;

		public Sesion(TcpClient cliente)
		{
			_cliente = cliente;
			_canal = new CanalTds(cliente.GetStream());
		}

		public void Atender()
		{
			try
			{
				while (_canal.Leer(out byte tipo, out byte estado, out byte[] datos))
				{
					if (tipo == 0x12) { _canal.Enviar(RespuestaTds.Prelogin()); continue; }
					if ((estado & 0x08) != 0 && _tx != null) { _tx.Rollback(); _tx = null; }	// RESETCONNECTION
					LectorTds l = new LectorTds(datos);
					bool comando = tipo == 0x01 || tipo == 0x03;
					RespuestaTds r;
					try
					{
						if (comando) { l.SaltarCabeceras(); _tx?.Save("tds"); }
						r = tipo == 0x10 ? Login(l, datos) : tipo == 0x01 ? Lote(l.Resto()) : tipo == 0x03 ? Rpc(l)
							: tipo == 0x0E ? Transaccion(l) : Atencion();
						if (comando) _tx?.Release("tds");
					}
					catch (Exception ex)
					{
						// as SQL Server does, only the failed statement is undone; the transaction stays open
						if (comando) _tx?.Rollback("tds");
						r = new RespuestaTds();
						r.Error(ex is PostgresException pex ? pex.MessageText : ex.Message);
						r.Done((byte)(tipo == 0x03 ? 0xFE : 0xFD), 0x0002, 0);
					}
					_canal.Enviar(r.Bytes);
				}
			}
			catch (Exception ex) { Console.WriteLine(ex.Message); }
			finally
			{
				_pg?.Dispose();
				_cliente.Dispose();
			}
		}

		#region Login
		private RespuestaTds Login(LectorTds l, byte[] datos)
		{
			int paquete = BitConverter.ToInt32(datos, 8);
			string baseDatos = l.Campo(68);
			_base = baseDatos.ToLowerInvariant();
			_pg = new NpgsqlConnection(PostgreSql + ";Database=" + _base);
			_pg.Open();
			_canal.TamanoPaquete = paquete;
			RespuestaTds r = new RespuestaTds();
			r.EnvCambio(1, baseDatos, "master");
			r.EnvCambio(7, RespuestaTds.Intercalacion, new byte[0]);
			r.EnvCambio(4, paquete.ToString(), "4096");
			r.LoginAck();
			r.Done(0xFD, 0, 0);
			return r;
		}
		#endregion

		#region Comandos
		private RespuestaTds Lote(string sql)
		{
			return Consulta(sql, new List<NpgsqlParameter>(), 0xFD);
		}

		private RespuestaTds Rpc(LectorTds l)
		{
			int largo = l.UInt16();
			string nombre = largo == 0xFFFF ? "sp_" + l.UInt16() : l.Texto(largo);
			l.UInt16();	// option flags
			List<(string Nombre, NpgsqlParameter Valor)> prms = new List<(string, NpgsqlParameter)>();
			while (!l.Fin) prms.Add(l.Parametro());

			if (nombre == "sp_10" || nombre.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
			{
				// statement, declarations, then the parameters: @name in the statement becomes $n
				List<string> nombres = prms.Skip(2).Select(p => p.Nombre.ToLowerInvariant()).ToList();
				string sql = Regex.Replace((string)prms[0].Valor.Value, @"@\w+", m =>
					nombres.Contains(m.Value.ToLowerInvariant()) ? "$" + (nombres.IndexOf(m.Value.ToLowerInvariant()) + 1) : m.Value);
				return Consulta(sql, prms.Skip(2).Select(p => p.Valor).ToList(), 0xFE);
			}

			string funcion = nombre.ToLowerInvariant();
			string argumentos = string.Join(", ", prms.Select((p, i) => "\"" + p.Nombre.TrimStart('@').ToLowerInvariant() + "\" => $" + (i + 1)));
			string retorno = Retorno(funcion);
			if (retorno != "void" && retorno != "smallint" && retorno != "integer" && retorno != "bigint")
				return Consulta("select * from " + funcion + "(" + argumentos + ")", prms.Select(p => p.Valor).ToList(), 0xFE, ColumnasByte(funcion));

			// a function returning an integer answers with the return status; a void one with nothing
			RespuestaTds r = new RespuestaTds();
			using (NpgsqlCommand cmd = Comando("select " + funcion + "(" + argumentos + ")", prms.Select(p => p.Valor)))
			{
				object valor = cmd.ExecuteScalar();
				if (retorno != "void" && valor is not DBNull) r.RetornoEstado(Convert.ToInt32(valor));
			}
			r.Done(0xFE, 0, 0);
			return r;
		}

		/// <summary>Every result of the statement as a result set, then the final DONE (or DONEPROC).</summary>
		private RespuestaTds Consulta(string sql, List<NpgsqlParameter> prms, byte fin, HashSet<string> bytes = null)
		{
			RespuestaTds r = new RespuestaTds();
			using (NpgsqlCommand cmd = Comando(sql, prms))
			using (NpgsqlDataReader dr = cmd.ExecuteReader())
			{
				do
				{
					if (dr.FieldCount > 0) r.Done(fin == 0xFE ? (byte)0xFF : fin, 0x0011, r.Resultado(dr, bytes));	// more, count
				} while (dr.NextResult());
				r.Done(fin, (ushort)(dr.RecordsAffected >= 0 ? 0x0010 : 0), Math.Max(dr.RecordsAffected, 0));
			}
			return r;
		}

		private NpgsqlCommand Comando(string sql, IEnumerable<NpgsqlParameter> prms)
		{
			NpgsqlCommand cmd = new NpgsqlCommand(sql, _pg, _tx);
			cmd.Parameters.AddRange(prms.ToArray());
			return cmd;
		}

		private string Retorno(string funcion)
		{
			string clave = _base + "." + funcion;
			if (Retornos.TryGetValue(clave, out string retorno)) return retorno;
			using (NpgsqlCommand cmd = new NpgsqlCommand(
				"select case when proretset then 'setof' else prorettype::regtype::text end from pg_proc where proname = $1 limit 1", _pg, _tx))
			{
				cmd.Parameters.Add(new NpgsqlParameter { Value = funcion });
				retorno = cmd.ExecuteScalar() as string;
			}
			if (retorno != null) Retornos[clave] = retorno;
			return retorno;
		}

		/// <summary>PostgreSQL has no tinyint: the columns a function declares with the domain tinyint (RETURNS TABLE or
		/// the relation of RETURNS SETOF) go out as TINYINT, which SqlDataReader.GetByte reads.</summary>
		private HashSet<string> ColumnasByte(string funcion)
		{
			return Bytes.GetOrAdd(_base + "." + funcion, clave =>
			{
				HashSet<string> columnas = new HashSet<string>();
				using (NpgsqlCommand cmd = new NpgsqlCommand(
					"select a.n from pg_proc p, unnest(p.proargnames, p.proallargtypes, p.proargmodes::text[]) a(n, t, m) " +
					"where p.proname = $1 and a.m = 't' and a.t = to_regtype('tinyint') union " +
					"select a.attname from pg_proc p join pg_type y on y.oid = p.prorettype join pg_attribute a on a.attrelid = y.typrelid " +
					"where p.proname = $1 and a.atttypid = to_regtype('tinyint')", _pg, _tx))
				{
					cmd.Parameters.Add(new NpgsqlParameter { Value = funcion });
					using (NpgsqlDataReader dr = cmd.ExecuteReader())
						while (dr.Read()) columnas.Add(dr.GetString(0));
				}
				return columnas;
			});
		}
		#endregion

		#region Transacciones
		/// <summary>Transaction manager request: begin 5, commit 7, rollback 8 (ENVCHANGE 8, 9, 10).</summary>
		private RespuestaTds Transaccion(LectorTds l)
		{
			l.SaltarCabeceras();
			RespuestaTds r = new RespuestaTds();
			NpgsqlTransaction tx = _tx;
			byte[] descriptor = BitConverter.GetBytes(_numeroTx);
			switch (l.UInt16())
			{
				case 5:
					_tx = _pg.BeginTransaction();
					r.EnvCambio(8, BitConverter.GetBytes(++_numeroTx), new byte[0]);
					break;
				case 7:
					_tx = null;
					tx?.Commit();
					r.EnvCambio(9, new byte[0], descriptor);
					break;
				case 8:
					_tx = null;
					tx?.Rollback();
					r.EnvCambio(10, new byte[0], descriptor);
					break;
			}
			r.Done(0xFD, 0, 0);
			return r;
		}

		private RespuestaTds Atencion()
		{
			RespuestaTds r = new RespuestaTds();
			r.Done(0xFD, 0x0020, 0);
			return r;
		}
		#endregion
	}
}
