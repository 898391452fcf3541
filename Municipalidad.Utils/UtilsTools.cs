/*
 * Turns a RUT body into its check digit and an amount into Spanish words in capitals. Palabras
 * splits the number into millions, thousands and hundreds, recursing on quotient and remainder,
 * and looks up the last two digits in three tables.
 */
using System;

namespace Municipalidad.Utils
{
	public class UtilsTools
	{
		#region Variables de la clase
		/// <summary>
		/// Indexed directly for 0 to 29, which are single words; index 0 is empty, and 1 and 21 use
		/// the short forms UN and VEINTIUN.
		/// </summary>
		private static string[] _unidades = { "", "UN", "DOS", "TRES", "CUATRO", "CINCO", "SEIS", "SIETE", "OCHO", "NUEVE",
			"DIEZ", "ONCE", "DOCE", "TRECE", "CATORCE", "QUINCE", "DIECISEIS", "DIECISIETE", "DIECIOCHO", "DIECINUEVE",
			"VEINTE", "VEINTIUN", "VEINTIDOS", "VEINTITRES", "VEINTICUATRO", "VEINTICINCO", "VEINTISEIS", "VEINTISIETE", "VEINTIOCHO", "VEINTINUEVE" };
		private static string[] _decenas = { "", "", "", "TREINTA", "CUARENTA", "CINCUENTA", "SESENTA", "SETENTA", "OCHENTA", "NOVENTA" };
		private static string[] _centenas = { "", "CIENTO", "DOSCIENTOS", "TRESCIENTOS", "CUATROCIENTOS", "QUINIENTOS",
			"SEISCIENTOS", "SETECIENTOS", "OCHOCIENTOS", "NOVECIENTOS" };
		#endregion Variables de la clase

		#region Rut
		/// <summary>
		/// Devuelve el digito verificador del rut (modulo 11).
		/// </summary>
		public static string ValidateRut(int rut)
		{
			// Weights run from 2 to 7 starting at the last digit and then repeat; for 12 the sum
			// is 2*2 + 1*3 = 7, and 11 - 7 gives "4". Zero or negative input skips the loop and
			// gives "0".
			int suma = 0, factor = 2;
			while (rut > 0)
			{
				suma += (rut % 10) * factor;
				rut = rut / 10;
				factor = (factor == 7) ? 2 : factor + 1;
			}
			int digito = 11 - (suma % 11);
			if (digito == 11) return "0";
			if (digito == 10) return "K";
			return digito.ToString();
		}
		#endregion Rut

		#region Numero en palabras
		/// <summary>
		/// Devuelve el monto en palabras, en mayusculas.
		/// </summary>
		public static string NumPalabra(double monto)
		{
			// Math.Round rounds halves to even, so 2.5 gives DOS; 0 gives an empty string, and a
			// negative amount indexes _unidades out of range.
			return Palabras((long)Math.Round(monto));
		}

		private static string Palabras(long numero)
		{
			string texto;
			if (numero >= 1000000)
			{
				texto = (numero / 1000000 == 1) ? "UN MILLON" : Palabras(numero / 1000000) + " MILLONES";
				return (numero % 1000000 == 0) ? texto : texto + " " + Palabras(numero % 1000000);
			}
			if (numero >= 1000)
			{
				texto = (numero / 1000 == 1) ? "MIL" : Palabras(numero / 1000) + " MIL";
				return (numero % 1000 == 0) ? texto : texto + " " + Palabras(numero % 1000);
			}
			if (numero >= 100)
			{
				if (numero == 100) return "CIEN";
				texto = _centenas[numero / 100];
				return (numero % 100 == 0) ? texto : texto + " " + Palabras(numero % 100);
			}
			if (numero >= 30)
			{
				texto = _decenas[numero / 10];
				return (numero % 10 == 0) ? texto : texto + " Y " + _unidades[numero % 10];
			}
			return _unidades[numero];
		}
		#endregion Numero en palabras
	}
}
