/*
 * Lists the UniNegocio stored procedures and five column structs. The lookup and browse names use
 * UnidadNegocio, while select-all uses UniNegocio.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{

		//SQL QUERIES

		public struct UniNegocio 
		{
			public const string SP_SELECT_BY_PK = "uSp_FindUnidadNegocio";

			public const string SP_SELECT_ALL		= "uSp_UniNegocioSelectAll";
			public const string SP_SELECT_BROWSE	= "uSp_BrowseUnidadNegocio";

			// COLUMNS 
			public struct IdUnidad
			{
				public const string FieldName = "IdUnidad";
				public const string DisplayName = "IdUnidad";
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

			/// <summary>
			/// idIdentity, at Length 4, appears only in this struct.
			/// </summary>
			public struct idIdentity
			{
				public const string FieldName = "idIdentity";
				public const string DisplayName = "idIdentity";
				public const int	Length = 4;
			}
		}
	}
}
