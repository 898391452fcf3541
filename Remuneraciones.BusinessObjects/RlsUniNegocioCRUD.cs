/*
 * Abstract base with two reads of DSUniNegocio through the data-access UniNegocio class, both on
 * the REMUNERACIONES connection string. LoadAll applies no filter, and LoadByID is keyed by
 * idUniNegocio and idEmpresa. Each call opens its own connection and disposes it in finally, so
 * the methods share no connection and can be called in any order.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// This file can be edited to customize the behaviour(business). 
/// </summary>
namespace Remuneraciones.BusinessObjects
{
    public abstract class RlsUniNegocioCRUD
    {

        #region RlsUniNegocioCRUD Constructor

        /// <summary>
        /// Set only by the constructor that takes an SglAuditoria; null otherwise.
        /// </summary>
        private Seguridad.SingleObjects.SglAuditoria _sglAuditoria;

        public RlsUniNegocioCRUD() { }

        public RlsUniNegocioCRUD(Seguridad.SingleObjects.SglAuditoria sglAuditoria)
        {
            _sglAuditoria = sglAuditoria;
        }

        #endregion
		
    	#region LoadAll

    	public Remuneraciones.DataSetFT.DSUniNegocio LoadAll()
    	{
			SqlConnection _connRemuneraciones = null;
			
			try
			{
				_connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
				Remuneraciones.DataAccess.UniNegocio ad_UniNegocio = new Remuneraciones.DataAccess.UniNegocio(_connRemuneraciones);
				return ad_UniNegocio.SelectAll();
			}
			catch (Exception ex)
			{	
				throw ex;
			}
			finally
			{
				if (_connRemuneraciones != null)
					_connRemuneraciones.Dispose();
				
			}
    	}
    	#endregion
    	#region LoadByID
    	public Remuneraciones.DataSetFT.DSUniNegocio LoadByID(string idUniNegocio, string idEmpresa)
    	{
			SqlConnection _connRemuneraciones = null;
			
			try
			{
				_connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
				Remuneraciones.DataAccess.UniNegocio ad_UniNegocio = new Remuneraciones.DataAccess.UniNegocio(_connRemuneraciones);
				// Both keys are passed to SelectByID. No Mes or Ano is involved, so unlike the
				// Ano-based loaders, the database does not change between calls.
				return ad_UniNegocio.SelectByID(idUniNegocio, idEmpresa);
            }
			catch (Exception ex)
			{	
				throw ex;
			}
			finally
			{
				if (_connRemuneraciones != null)
					_connRemuneraciones.Dispose();
				
			}
        }

    	#endregion
    }
}
