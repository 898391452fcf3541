/*
 * Base class for RlsCargos with two reads of DSCargos. LoadAll reads every row through the fixed
 * REMUNERACIONES connection string, while LoadByID picks its database from Ano. Each method opens
 * its own connection, passes it to the data-access Cargos class and disposes it in finally, so no
 * connection is shared between calls.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// This file can be edited to customize the behaviour(business). 
/// </summary>
namespace Remuneraciones.BusinessObjects
{
    public abstract class RlsCargosCRUD
    {

        #region RlsCargosCRUD Constructor

        /// <summary>
        /// Audit entry supplied through the second constructor; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private Seguridad.SingleObjects.SglAuditoria _sglAuditoria;

        public RlsCargosCRUD() { }

        public RlsCargosCRUD(Seguridad.SingleObjects.SglAuditoria sglAuditoria)
        {
            _sglAuditoria = sglAuditoria;
        }

        #endregion

        #region LoadAll

        public Remuneraciones.DataSetFT.DSCargos LoadAll()
        {
            SqlConnection _connRemuneraciones = null;

            try
            {
                _connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
                Remuneraciones.DataAccess.Cargos ad_Cargos = new Remuneraciones.DataAccess.Cargos(_connRemuneraciones);
                return ad_Cargos.SelectAll();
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
        public Remuneraciones.DataSetFT.DSCargos LoadByID(string idNumero, string idCargo, int Mes, int Ano)
        {
            SqlConnection _conn = null;

            try
            {
                // Unlike LoadAll, the database here depends on Ano, so the same idNumero, idCargo
                // and Mes can return different rows for different Ano values.
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Cargos ad_Cargos = new Remuneraciones.DataAccess.Cargos(_conn);
                return ad_Cargos.SelectByID(idNumero, idCargo, Mes);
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
        #endregion
    }
}
