/*
 * Collects the stored procedure names for listing and report queries in one struct with no column
 * metadata. The prefix casing differs between names (uSp_ and Usp_). The strings are kept exactly
 * as written, so a text search for one spelling misses the others.
 */
namespace Remuneraciones.DataModel
{
	public partial class Schema{
		public struct Listados
		{
			public const string SP_SELECT_RESUMEN_PREVISIONAL="uSp_ResumenRemuneracionesDesglose";
			public const string SP_SELECT_LIQUIDACIONES="uSp_LiquidaFiltra";
			public const string SP_SELECT_LIBROREMUNERACION ="uSp_LibroRemuneracion";
			public const string SP_SELECT_LIBROREMUNERACION_EXCEL ="uSp_LibroRemuneracionExcel";
			public const string SP_SELECT_RESUMEN_REMUNERACION="uSp_ResumenRemuneraciones";
			public const string SP_SELECT_VACACIONES_PENDIENTE="Usp_ListadoVacacionesPendientes";
			public const string SP_SELECT_PROVISION_VACACIONES="Usp_ListadoProvisionVacaciones";
			public const string SP_SELECT_IMPUESTO_UNICO="uSp_ListadoImpuestoUnico";
			public const string SP_SELECT_CERTIFICADOS="uSp_Certificados";
			public const string SP_SELECT_HABERANUAL="uSp_ListadoAnualHaberTrabajador";
			public const string SP_SELECT_VACACIONES_WEB="Usp_ListadoVacacionesWeb";
		}
	}
}
