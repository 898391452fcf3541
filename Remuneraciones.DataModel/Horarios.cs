/*
 * Names the Horarios lookup procedure and three column constants. idHorario's Length 3 matches
 * Trabajador.idHorario.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		public struct Horarios
		{			
			public const string SP_SELECT_BY_PK = "uSp_FindHorarios";	

			public struct idHorario
			{
				public const string FieldName = "idHorario";
				public const string DisplayName = "idHorario";
				public const int	Length = 3;
			}

			public struct idNumero
			{
				public const string FieldName = "idNumero";
				public const string DisplayName = "idNumero";
				public const int	Length = 3;
			}	
		
			/// <summary>
			/// Mes here has Length 1, unlike the Length 2 used in Trabajador, Cargos and Sucursal.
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
