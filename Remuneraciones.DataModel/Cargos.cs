/*
 * Gives Cargos its stored procedure names and one struct per column. Each column struct pairs a
 * field name and display name with a length, and callers read them as compile-time constants.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		/// <summary>
		/// This is the only constructor of the partial Schema class, and a second parameterless one
		/// in any other part would not compile. Outside this constructor, Schema only holds nested
		/// constant structs.
		/// </summary>
		public Schema(){}

		//SQL QUERIES

		public struct Cargos
		{
			public const string SP_SELECT_BY_PK = "uSp_FindCargos";

			public const string SP_SELECT_ALL		= "uSp_CargosSelectAll";
			public const string SP_SELECT_BROWSE	= "uSp_BrowseCargos";

			// COLUMNS 
			public struct idCargo
			{
				public const string FieldName = "idCargo";
				public const string DisplayName = "idCargo";
				public const int	Length = 3;
			}

			public struct Nombre
			{
				public const string FieldName = "Nombre";
				public const string DisplayName = "Nombre";
				public const int	Length = 30;
			}

			/// <summary>
			/// Mes has Length 2 here, as in Sucursal and Trabajador, but Length 1 in Horarios and
			/// Sindicatos.
			/// </summary>
			public struct Mes
			{
				public const string FieldName = "Mes";
				public const string DisplayName = "Mes";
				public const int	Length = 2;
			}

			public struct IdNumero
			{
				public const string FieldName = "IdNumero";
				public const string DisplayName = "IdNumero";
				public const int	Length = 3;
			}

			public struct IdUser
			{
				public const string FieldName = "IdUser";
				public const string DisplayName = "IdUser";
				public const int	Length = 10;
			}
		}
	}
}
