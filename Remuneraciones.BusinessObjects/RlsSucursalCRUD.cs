/*
 * Abstract base for RlsSucursal with two reads of DSSucursal through the data-access Sucursal
 * class. Both use the database that Utils.GetAnoConnection selects for Ano: LoadAll takes no
 * filter, and LoadBrowse filters by idEmpresa and Mes. Each method opens and disposes its own
 * connection, so neither call depends on the other.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// This file can be edited to customize the behaviour(business). 
/// </summary>
namespace Remuneraciones.BusinessObjects
{
    public abstract class RlsSucursalCRUD
    {

        #region RlsSucursalCRUD Constructor

        /// <summary>
        /// Assigned only by the constructor that takes an SglAuditoria; the parameterless
        /// constructor leaves it null.
        /// </summary>
        private Seguridad.SingleObjects.SglAuditoria _sglAuditoria;

        public RlsSucursalCRUD() { }

        public RlsSucursalCRUD(Seguridad.SingleObjects.SglAuditoria sglAuditoria)
        {
            _sglAuditoria = sglAuditoria;
        }

        #endregion
        public Remuneraciones.DataSetFT.DSSucursal LoadAll(int Ano)
        {
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Sucursal ad_sucursal = new Remuneraciones.DataAccess.Sucursal(_conn);
                // Ano is used only to choose the connection. SelectAll gets no arguments, so it
                // returns everything that the Ano database gives it.
                return ad_sucursal.SelectAll();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_conn != null)
                    _conn.Dispose();

            }
        }

        public Remuneraciones.DataSetFT.DSSucursal LoadBrowse(string idEmpresa, int Mes, int Ano)
        {
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Sucursal ad_sucursal = new Remuneraciones.DataAccess.Sucursal(_conn);
                return ad_sucursal.SelectBrowse(idEmpresa, Mes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_conn != null)
                    _conn.Dispose();

            }
        }
    }
}
