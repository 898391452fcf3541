/*
 * Empty abstract base for RlsPermisos; it declares no members, so RlsPermisos supplies all
 * permission loading.
 */
using System.Data.SqlClient;
using System.Data.Common;

using Municipalidad.Utils;
using Seguridad.SingleObjects;
using Seguridad.DataSetFT;
using Seguridad.DataAccess;
using Seguridad.BusinessObjects;


namespace Seguridad.BusinessObjects {
    public abstract class RlsPermisosCRUD
	{
		public RlsPermisosCRUD()
		{
		}
		
	}
}
