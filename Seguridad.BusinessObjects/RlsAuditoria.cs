/*
 * Concrete entry point for Auditoria records; loading, adding, saving and deleting all come from
 * RlsAuditoriaCRUD.
 */
using Municipalidad.Utils;

using Seguridad.SingleObjects;
using Seguridad.DataSetFT;
using Seguridad.DataAccess;
using Seguridad.BusinessObjects;

namespace Seguridad.BusinessObjects
{
	public class RlsAuditoria : Seguridad.BusinessObjects.RlsAuditoriaCRUD
	{
		public RlsAuditoria()
		{
		}
		
	}
}
