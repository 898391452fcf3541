/*
 * Holds the stored procedure name used to fetch a Comuna row by key.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		public struct Comuna
		{			
			public const string SP_SELECT_BY_PK = "uSp_FindComuna";	
		}
	}
}
