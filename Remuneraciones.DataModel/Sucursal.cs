/*
 * Defines the Sucursal stored procedures and six column structs, each giving a field name, display
 * name and length.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{

		//SQL QUERIES
		public struct Sucursal
		{
			/// <summary>
			/// The lookup by key follows the SelectByPK naming of Costo, not the Find naming of
			/// Cargos.
			/// </summary>
			public const string SP_SELECT_BY_PK = "uSp_SucursalSelectByPK";

			public const string SP_SELECT_ALL		= "uSp_SucursalSelectAll";
			public const string SP_SELECT_BROWSE	= "uSp_BrowseSucursal";

			// COLUMNS 
			public struct idSucursal
			{
				/// <summary>
				/// idSucursal's Length 3 equals Trabajador.idSucursal. The two are separate
				/// constants, and a change to one does not reach the other.
				/// </summary>
				public const string FieldName = "idSucursal";
				public const string DisplayName = "idSucursal";
				public const int	Length = 3;
			}

			public struct Nombre
			{
				public const string FieldName = "Nombre";
				public const string DisplayName = "Nombre";
				public const int	Length = 30;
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

			public struct Mes
			{
				public const string FieldName = "Mes";
				public const string DisplayName = "Mes";
				public const int	Length = 2;
			}

			/// <summary>
			/// CodigoInternet appears only in Sucursal among the Schema structs.
			/// </summary>
			public struct CodigoInternet
			{
				public const string FieldName = "CodigoInternet";
				public const string DisplayName = "CodigoInternet";
				public const int	Length = 3;
			}
		}
	}
}
