/*
 * Adds only a public parameterless constructor to RlsSucursalCRUD and inherits everything else.
 */
using DataSetFT=Remuneraciones.DataSetFT;

namespace Remuneraciones.BusinessObjects
{
	public class RlsSucursal:RlsSucursalCRUD
	{
		public RlsSucursal()
		{
		}
	}
}
