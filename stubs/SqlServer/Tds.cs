// Stand-in for Microsoft SQL Server: the TDS packets (CanalTds) and the tokens the server answers with
// (RespuestaTds): login, environment changes, result sets, return status, errors and DONE.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

namespace SqlServer
{
	/// <summary>Reads whole TDS messages (one or more packets) and writes answers split in packets.</summary>
	public class CanalTds
	{
		private readonly Stream _red;
		private byte _numero;
		public int TamanoPaquete = 4096;

		public CanalTds(Stream red) { _red = red; }

		public bool Leer(out byte tipo, out byte estado, out byte[] datos)
		{
			MemoryStream mensaje = new MemoryStream();
			byte[] cabecera = new byte[8];
			tipo = estado = 0;
			do
			{
				if (_red.ReadAtLeast(cabecera, 8, false) < 8) { datos = null; return false; }
				tipo = cabecera[0];
				estado |= cabecera[1];
				byte[] cuerpo = new byte[BinaryPrimitives.ReadUInt16BigEndian(cabecera.AsSpan(2)) - 8];
				_red.ReadExactly(cuerpo);
				mensaje.Write(cuerpo);
			} while ((cabecera[1] & 0x01) == 0);
			datos = mensaje.ToArray();
			return true;
		}

		public void Enviar(byte[] datos)
		{
			int pos = 0;
			do
			{
				int n = Math.Min(TamanoPaquete - 8, datos.Length - pos);
				byte[] paquete = new byte[n + 8];
				paquete[0] = 0x04;
				paquete[1] = (byte)(pos + n == datos.Length ? 0x01 : 0x00);
				BinaryPrimitives.WriteUInt16BigEndian(paquete.AsSpan(2), (ushort)(n + 8));
				paquete[5] = 51;
				paquete[6] = ++_numero;
				Buffer.BlockCopy(datos, pos, paquete, 8, n);
				_red.Write(paquete);
				pos += n;
			} while (pos < datos.Length);
			_red.Flush();
		}
	}

	/// <summary>Builds the tokens of one answer.</summary>
	public class RespuestaTds
	{
		// SQL_Latin1_General_CP1_CI_AS: code page 1252
		public static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		private static readonly DateTime Base = new DateTime(1900, 1, 1);
		private readonly MemoryStream _datos = new MemoryStream();
		private readonly BinaryWriter _w;

		public RespuestaTds() { _w = new BinaryWriter(_datos); }

		public byte[] Bytes => _datos.ToArray();

		#region Login
		/// <summary>PRELOGIN answer: version, ENCRYPT_NOT_SUP, no instance, no MARS.</summary>
		public static byte[] Prelogin()
		{
			return new byte[] {
				0x00, 0, 21, 0, 6,  0x01, 0, 27, 0, 1,  0x02, 0, 28, 0, 1,  0x04, 0, 29, 0, 1,  0xFF,
				16, 0, 0x10, 0x00, 0, 0,  0x02,  0x00,  0x00 };
		}

		public void LoginAck()
		{
			ConLargo(0xAD, w => { w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 0x04 }); BVarChar(w, "Microsoft SQL Server"); w.Write(new byte[] { 16, 0, 0x10, 0x00 }); });
		}

		public void EnvCambio(byte tipo, string nuevo, string viejo)
		{
			ConLargo(0xE3, w => { w.Write(tipo); BVarChar(w, nuevo); BVarChar(w, viejo); });
		}

		public void EnvCambio(byte tipo, byte[] nuevo, byte[] viejo)
		{
			ConLargo(0xE3, w => { w.Write(tipo); w.Write((byte)nuevo.Length); w.Write(nuevo); w.Write((byte)viejo.Length); w.Write(viejo); });
		}
		#endregion

		#region Fin de comandos
		public void Done(byte token, ushort estado, long filas)
		{
			_w.Write(token); _w.Write(estado); _w.Write((ushort)0); _w.Write(filas);
		}

		public void RetornoEstado(int valor)
		{
			_w.Write((byte)0x79); _w.Write(valor);
		}

		public void Error(string mensaje)
		{
			ConLargo(0xAA, w => {
				// Every error goes out with number 50000, state 1 and class 16, whatever
				// PostgreSQL reported, unlike SQL Server, which sends each error's own number and
				// state, so SqlException.Number reads 50000 here.
				w.Write(50000); w.Write((byte)1); w.Write((byte)16);
				w.Write((ushort)mensaje.Length); w.Write(Encoding.Unicode.GetBytes(mensaje));
				BVarChar(w, "PostgreSQL"); BVarChar(w, ""); w.Write(1);
			});
		}
		#endregion

		#region Resultados
		/// <summary>COLMETADATA and one ROW per row of the reader's current result; answers the row count.</summary>
		public long Resultado(DbDataReader dr, HashSet<string> bytes = null)
		{
			List<object[]> filas = new List<object[]>();
			while (dr.Read())
			{
				object[] fila = new object[dr.FieldCount];
				dr.GetValues(fila);
				filas.Add(fila);
			}
			Type[] tipos = new Type[dr.FieldCount];
			byte[] escalas = new byte[dr.FieldCount];
			bool[] largos = new bool[dr.FieldCount];
			_w.Write((byte)0x81); _w.Write((ushort)dr.FieldCount);
			for (int i = 0; i < dr.FieldCount; i++)
			{
				Type t = tipos[i] = bytes != null && bytes.Contains(dr.GetName(i)) ? typeof(byte) : dr.GetFieldType(i);
				// Every column is declared nullable, unlike SQL Server, which sends each column's
				// declared nullability.
				_w.Write(0); _w.Write((ushort)0x0001);	// user type, nullable
				if (t == typeof(byte) || t == typeof(short) || t == typeof(int) || t == typeof(long)) { _w.Write((byte)0x26); _w.Write((byte)Tamano(t)); }
				else if (t == typeof(bool)) { _w.Write((byte)0x68); _w.Write((byte)1); }
				else if (t == typeof(float) || t == typeof(double)) { _w.Write((byte)0x6D); _w.Write((byte)Tamano(t)); }
				else if (t == typeof(DateTime) || t == typeof(DateOnly)) { tipos[i] = typeof(DateTime); _w.Write((byte)0x6F); _w.Write((byte)8); }
				else if (t == typeof(byte[])) { _w.Write((byte)0xA5); _w.Write((ushort)0xFFFF); }
				else if (t == typeof(decimal))
				{
					// Decimal columns go out with precision 38 and the largest scale found among
					// the rows (0 when there are none), unlike SQL Server, which sends the
					// column's declared precision and scale.
					escalas[i] = filas.Select(f => f[i] is decimal d ? d.Scale : 0).DefaultIfEmpty(0).Max(e => (byte)e);
					_w.Write((byte)0x6A); _w.Write((byte)17); _w.Write((byte)38); _w.Write(escalas[i]);
				}
				else
				{
					// Every remaining column, whatever its PostgreSQL type, goes out as
					// NVARCHAR(4000), or NVARCHAR(MAX) once any value passes 4000 characters,
					// unlike SQL Server, which sends the column's declared type and length.
					tipos[i] = typeof(string);
					largos[i] = filas.Any(f => Texto(f[i])?.Length > 4000);
					_w.Write((byte)0xE7); _w.Write((ushort)(largos[i] ? 0xFFFF : 8000)); _w.Write(Intercalacion);
				}
				BVarChar(_w, dr.GetName(i));
			}
			foreach (object[] fila in filas)
			{
				_w.Write((byte)0xD1);
				for (int i = 0; i < fila.Length; i++)
					Valor(tipos[i], escalas[i], largos[i], fila[i] is DBNull ? null : fila[i]);
			}
			return filas.Count;
		}

		private void Valor(Type t, byte escala, bool largo, object v)
		{
			if (t == typeof(byte[]) || (t == typeof(string) && largo))
			{
				byte[] b = t == typeof(string) && v != null ? Encoding.Unicode.GetBytes(Texto(v)) : (byte[])v;
				if (b == null) { _w.Write(ulong.MaxValue); return; }
				_w.Write((ulong)b.Length);
				if (b.Length > 0) { _w.Write(b.Length); _w.Write(b); }
				_w.Write(0);
			}
			else if (t == typeof(string))
			{
				if (v == null) { _w.Write((ushort)0xFFFF); return; }
				byte[] b = Encoding.Unicode.GetBytes(Texto(v));
				_w.Write((ushort)b.Length); _w.Write(b);
			}
			else if (v == null) _w.Write((byte)0);
			else if (t == typeof(byte)) { _w.Write((byte)1); _w.Write(Convert.ToByte(v)); }
			else if (t == typeof(short)) { _w.Write((byte)2); _w.Write((short)v); }
			else if (t == typeof(int)) { _w.Write((byte)4); _w.Write((int)v); }
			else if (t == typeof(long)) { _w.Write((byte)8); _w.Write((long)v); }
			else if (t == typeof(bool)) { _w.Write((byte)1); _w.Write((bool)v); }
			else if (t == typeof(float)) { _w.Write((byte)4); _w.Write((float)v); }
			else if (t == typeof(double)) { _w.Write((byte)8); _w.Write((double)v); }
			else if (t == typeof(DateTime))
			{
				DateTime d = v is DateOnly dia ? dia.ToDateTime(TimeOnly.MinValue) : (DateTime)v;
				int dias = (d.Date - Base).Days;
				long tics = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
				if (tics >= 300L * 86400) { dias++; tics = 0; }
				_w.Write((byte)8); _w.Write(dias); _w.Write((uint)tics);
			}
			else
			{
				decimal d = (decimal)v;
				BigInteger entero = BigInteger.Parse(Math.Abs(d).ToString(CultureInfo.InvariantCulture).Replace(".", ""))
					* BigInteger.Pow(10, escala - d.Scale);
				byte[] b = new byte[16];
				entero.TryWriteBytes(b, out _, true, false);
				_w.Write((byte)17); _w.Write((byte)(d < 0 ? 0 : 1)); _w.Write(b);
			}
		}

		private static int Tamano(Type t) => t == typeof(byte) ? 1 : t == typeof(short) ? 2 : t == typeof(int) || t == typeof(float) ? 4 : 8;

		private static string Texto(object v) => v is DBNull ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
		#endregion

		#region Metodos privados
		/// <summary>A token whose body is preceded by its length (2 bytes).</summary>
		private void ConLargo(byte token, Action<BinaryWriter> cuerpo)
		{
			MemoryStream m = new MemoryStream();
			cuerpo(new BinaryWriter(m));
			_w.Write(token); _w.Write((ushort)m.Length); _w.Write(m.ToArray());
		}

		private static void BVarChar(BinaryWriter w, string s)
		{
			w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s));
		}
		#endregion
	}
}
