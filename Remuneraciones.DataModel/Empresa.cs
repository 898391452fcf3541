/*
 * Names four Empresa stored procedures. Unlike most structs in Schema, it defines no column
 * constants.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		public struct Empresa
		{			
			public const string SP_SELECT_BY_PK = "uSp_FindEmpresa";	
			public const string SP_SELECT_GENERAL = "uSp_BuscaEmpresa";
			public const string SP_SELECT_ALL = "wSp_Empresas";
			public const string SP_LAST_MONTH_ACTIVE = "wSp_MesInternet";
		}
	}
}
