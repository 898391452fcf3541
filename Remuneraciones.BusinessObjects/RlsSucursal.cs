/*
 * Concrete class that adds nothing to RlsSucursalCRUD and exposes its LoadAll and LoadBrowse.
 */
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsSucursal : RlsSucursalCRUD
    {
        #region RlsSucursal Constructor

        public RlsSucursal()
		{
		}

		#endregion
    }
}
