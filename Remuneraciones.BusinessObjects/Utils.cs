/*
 * Builds the per-year connection string that the Rls classes pass to UtilsDB.
 */
using System;
using Municipalidad.Utils;

namespace Remuneraciones.BusinessObjects
{
	public class Utils
	{
		public Utils()
		{
		}
		#region metodos privados
		internal static string GetAnoConnection(int Ano)
		{
            string Source = UtilsConnectionManager.GetConnection(eConnectionString.Remuneraciones).ToUpper();
			// Replaces the 7 characters that start at the first "REM20": for example, REM2019 with
			// Ano 2024 becomes REM2024. If the token is absent, Substring throws.
			return Source.Replace(Source.Substring(Source.IndexOf("REM20"),7),"REM" + Ano.ToString());
		}
		#endregion
	}
}
