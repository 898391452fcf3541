/*
 * Concrete class that adds nothing to RlsComunaCRUD, so its LoadByID can be instantiated.
 */
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsComuna : RlsComunaCRUD
    {
        #region RlsComuna Constructor

        public RlsComuna()
		{
		}
		#endregion
    }
}
