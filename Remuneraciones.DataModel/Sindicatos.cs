/*
 * Names the Sindicatos lookup procedure and its three column constants.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		public struct Sindicatos
		{			
			public const string SP_SELECT_BY_PK = "uSp_FindSindicatos";		

			public struct idSindicatos
			{
				public const string FieldName = "idSindicatos";
				public const string DisplayName = "idSindicatos";
				public const int	Length = 3;
			}

			public struct idNumero
			{
				public const string FieldName = "idNumero";
				public const string DisplayName = "idNumero";
				public const int	Length = 3;
			}	
		
			/// <summary>
			/// Mes has Length 1 here, as in Horarios. idSindicatos above matches
			/// Trabajador.idSindicatos at Length 3.
			/// </summary>
			public struct Mes
			{
				public const string FieldName = "Mes";
				public const string DisplayName = "Mes";
				public const int	Length = 1;
			}
		}
	}
}
