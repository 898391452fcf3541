/*
 * Maps a connection enum to a name in the config connection strings: REMUNERACIONES uses
 * Remuneraciones, AUDITORIA and GENERAL use Seguridad, and the rest use their own name. A name
 * missing from config makes the indexer give null and the read throw.
 */
using System;
using System.Configuration;

namespace Municipalidad.Utils
{
	public enum eConnectionString
	{
		Seguridad,
		SeguridadWeb,
		Remuneraciones,
		REMUNERACIONES,
		AUDITORIA,
		GENERAL
	}

	public class UtilsConnectionManager
	{
		#region Metodos
		public static string GetConnection(eConnectionString connection)
		{
			string nombre;
			switch(connection)
			{
				case eConnectionString.REMUNERACIONES:
					nombre = eConnectionString.Remuneraciones.ToString();
					break;
				case eConnectionString.AUDITORIA:
				case eConnectionString.GENERAL:
					nombre = eConnectionString.Seguridad.ToString();
					break;
				default:
					nombre = connection.ToString();
					break;
			}
			return ConfigurationManager.ConnectionStrings[nombre].ConnectionString;
		}
		#endregion Metodos
	}
}
