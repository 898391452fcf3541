/*
 * Holds the stored procedure name used to fetch an Apv row by key.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		public struct Apv
		{			
			public const string SP_SELECT_BY_PK = "uSp_FindApv";	
		}
	}
}
