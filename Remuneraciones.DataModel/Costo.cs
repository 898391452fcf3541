/*
 * Lists the Costo stored procedures and column constants. Its lookup by key follows the SelectByPK
 * naming, not the Find naming that Cargos uses.
 */
using Remuneraciones.DataModel;

namespace Remuneraciones.DataModel
{
	public partial class Schema{

		public struct Costo
		{
			public const string SP_SELECT_BY_PK = "uSp_CostoSelectByPK";			
			public const string SP_SELECT_ALL		= "uSp_CostoSelectAll";
			public const string SP_SELECT_BROWSE	= "uSp_BrowseCosto";

			/// <summary>
			/// idCentro has Length 5, the same as Trabajador.idCentro and Trabajador.Centro.
			/// Nothing ties these constants together, so changing one leaves the others as they
			/// are.
			/// </summary>
			public struct idCentro
			{
				public const string FieldName = "idCentro";
				public const string DisplayName = "idCentro";
				public const int	Length = 5;
			}

			public struct Nombre
			{
				public const string FieldName = "Nombre";
				public const string DisplayName = "Nombre";
				public const int	Length = 35;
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
