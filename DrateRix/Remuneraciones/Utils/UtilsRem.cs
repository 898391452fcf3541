/*
 * Maps a month number from 1 to 12 to its Spanish name, and any other value, such as 0 or 13, to
 * an empty string.
 */
namespace Remuneraciones.Utils
{
	public class UtilsRem
	{
		#region Remuneraciones

        public static string GetMesName(int _mes)
        {
            switch (_mes)
            {
                case 1: return "Enero";
                case 2: return "Febrero";
                case 3: return "Marzo";
                case 4: return "Abril";
                case 5: return "Mayo";
                case 6: return "Junio";
                case 7: return "Julio";
                case 8: return "Agosto";
                case 9: return "Septiembre";
                case 10: return "Octubre";
                case 11: return "Noviembre";
                case 12: return "Diciembre";

                // Out-of-range months give "" rather than throwing, so callers get blank text.
                default: return "";

            }
        }
		#endregion


    }
}
