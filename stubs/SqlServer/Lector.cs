// Stand-in for Microsoft SQL Server: reads the client's requests (LOGIN7 fields, ALL_HEADERS, RPC
// parameters with their TDS types) and turns each parameter into a typed PostgreSQL parameter.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Numerics;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
	public class LectorTds
	{
		private static readonly DateTime Base = new DateTime(1900, 1, 1);
		private static readonly Encoding Latin1252;
		private readonly byte[] _datos;
		public int Pos;

		static LectorTds()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			Latin1252 = Encoding.GetEncoding(1252);
		}

		public LectorTds(byte[] datos) { _datos = datos; }

		public bool Fin => Pos >= _datos.Length;

		#region Primitivos
		public byte Byte() => _datos[Pos++];
		public ushort UInt16() { Pos += 2; return BinaryPrimitives.ReadUInt16LittleEndian(_datos.AsSpan(Pos - 2)); }
		public int Int32() { Pos += 4; return BinaryPrimitives.ReadInt32LittleEndian(_datos.AsSpan(Pos - 4)); }
		public long Int64() { Pos += 8; return BinaryPrimitives.ReadInt64LittleEndian(_datos.AsSpan(Pos - 8)); }
		public byte[] Bytes(int n) { Pos += n; return _datos.AsSpan(Pos - n, n).ToArray(); }
		public string Texto(int caracteres) => Encoding.Unicode.GetString(Bytes(caracteres * 2));
		public string Resto() => Texto((_datos.Length - Pos) / 2);

		/// <summary>A LOGIN7 string: offset and length in characters at the given position.</summary>
		public string Campo(int donde)
		{
			Pos = BinaryPrimitives.ReadUInt16LittleEndian(_datos.AsSpan(donde));
			return Texto(BinaryPrimitives.ReadUInt16LittleEndian(_datos.AsSpan(donde + 2)));
		}

		/// <summary>Every request after login starts with ALL_HEADERS, whose total length comes first.</summary>
		public void SaltarCabeceras() { Pos = Int32(); }
		#endregion

		#region Parametros
		/// <summary>One RPC parameter: its name as sent ("@idUsuario") and its value as a typed parameter.</summary>
		public (string Nombre, NpgsqlParameter Valor) Parametro()
		{
			string nombre = Texto(Byte());
			Byte();	// status flags
			byte tipo = Byte();
			NpgsqlDbType t;
			object v;
			int largo, n;
			byte[] b;
			switch (tipo)
			{
				case 0x26:	// INTN: TinyInt, SmallInt, Int, BigInt
					largo = Byte(); n = Byte();
					t = largo == 8 ? NpgsqlDbType.Bigint : largo == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint;
					v = n == 0 ? DBNull.Value : n == 1 ? (short)Byte() : n == 2 ? (short)UInt16() : n == 4 ? Int32() : Int64();
					break;
				case 0x68:	// BITN
					Byte(); n = Byte();
					t = NpgsqlDbType.Boolean;
					v = n == 0 ? DBNull.Value : Byte() != 0;
					break;
				case 0x6D:	// FLTN: Real, Float
					largo = Byte(); n = Byte();
					t = largo == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double;
					v = n == 0 ? DBNull.Value : n == 4 ? BitConverter.Int32BitsToSingle(Int32()) : BitConverter.Int64BitsToDouble(Int64());
					break;
				case 0x6E:	// MONEYN
					Byte(); n = Byte();
					t = NpgsqlDbType.Numeric;
					v = n == 0 ? DBNull.Value : n == 4 ? Int32() / 10000m : ((long)Int32() << 32 | (uint)Int32()) / 10000m;
					break;
				case 0x6F:	// DATETIMN: SmallDateTime, DateTime
					Byte(); n = Byte();
					t = NpgsqlDbType.Timestamp;
					v = n == 0 ? DBNull.Value : n == 4 ? Base.AddDays(UInt16()).AddMinutes(UInt16())
						: Base.AddDays(Int32()).AddTicks((uint)Int32() * TimeSpan.TicksPerSecond / 300);
					break;
				case 0x6A: case 0x6C:	// DECIMALN, NUMERICN
					Byte(); Byte(); int escala = Byte(); n = Byte();
					t = NpgsqlDbType.Numeric;
					v = DBNull.Value;
					if (n > 0)
					{
						bool positivo = Byte() == 1;
						decimal d = (decimal)new BigInteger(Bytes(n - 1), true);
						for (int i = 0; i < escala; i++) d /= 10;
						v = positivo ? d : -d;
					}
					break;
				case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:	// (N)VarChar, (N)Char, VarBinary, Binary
					largo = UInt16();
					if (tipo != 0xA5 && tipo != 0xAD) Bytes(5);	// collation
					b = largo == 0xFFFF ? Plp() : Corto();
					t = tipo == 0xA5 || tipo == 0xAD ? NpgsqlDbType.Bytea : NpgsqlDbType.Varchar;
					v = b == null ? DBNull.Value : t == NpgsqlDbType.Bytea ? b : tipo >= 0xE7 ? Encoding.Unicode.GetString(b) : Latin1252.GetString(b);
					break;
				case 0x22: case 0x23: case 0x63:	// Image, Text, NText
					Int32();
					if (tipo != 0x22) Bytes(5);	// collation
					n = Int32();
					t = tipo == 0x22 ? NpgsqlDbType.Bytea : NpgsqlDbType.Varchar;
					b = n == -1 ? null : Bytes(n);
					v = b == null ? DBNull.Value : tipo == 0x22 ? b : tipo == 0x63 ? Encoding.Unicode.GetString(b) : Latin1252.GetString(b);
					break;
				default:
					throw new NotSupportedException("Tipo TDS no soportado: 0x" + tipo.ToString("X2") + " (" + nombre + ")");
			}
			return (nombre, new NpgsqlParameter { NpgsqlDbType = t, Value = v });
		}

		private byte[] Corto()
		{
			int n = UInt16();
			return n == 0xFFFF ? null : Bytes(n);
		}

		/// <summary>PLP value (the MAX types): total length, then chunks up to a zero-length one.</summary>
		private byte[] Plp()
		{
			if (Int64() == -1) return null;
			MemoryStream m = new MemoryStream();
			for (int n = Int32(); n != 0; n = Int32()) m.Write(Bytes(n));
			return m.ToArray();
		}
		#endregion
	}
}
