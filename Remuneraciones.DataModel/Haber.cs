/*
 * Holds a single name: the procedure that callers use as Haber's select-all.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		public struct Haber
		{
			public const string SP_SELECT_ALL = "uSp_BrowseHaberAnual";
		}


	}
}
