/*
 * Abstract base for RlsCosto with two reads of DSCosto through the data-access Costo class. Both
 * use the connection string registered as REMUNERACIONES rather than one chosen by Ano. LoadAll
 * returns every row, and LoadByID returns the row for an integer idIdentity. Each method opens and
 * disposes its own connection, so the two can be called in any order without sharing a connection.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// This file can be edited to customize the behaviour(business). 
/// </summary>
namespace Remuneraciones.BusinessObjects
{
    public abstract class RlsCostoCRUD
    {

        #region RlsCostoCRUD Constructor

        /// <summary>
        /// Set only by the constructor that takes an SglAuditoria; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private Seguridad.SingleObjects.SglAuditoria _sglAuditoria;

        public RlsCostoCRUD() { }

        public RlsCostoCRUD(Seguridad.SingleObjects.SglAuditoria sglAuditoria)
        {
            _sglAuditoria = sglAuditoria;
        }

        #endregion

        #region LoadAll

        public Remuneraciones.DataSetFT.DSCosto LoadAll()
        {
            SqlConnection _connRemuneraciones = null;

            try
            {
                _connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
                Remuneraciones.DataAccess.Costo ad_Costo = new Remuneraciones.DataAccess.Costo(_connRemuneraciones);
                return ad_Costo.SelectAll();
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
        public Remuneraciones.DataSetFT.DSCosto LoadByID(int idIdentity)
        {
            SqlConnection _connRemuneraciones = null;

            try
            {
                _connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
                Remuneraciones.DataAccess.Costo ad_Costo = new Remuneraciones.DataAccess.Costo(_connRemuneraciones);
                // idIdentity is an int here, whereas the other loaders key on strings. Because the
                // connection does not depend on Ano, the same idIdentity reads from the same
                // configured database on every call.
                return ad_Costo.SelectByID(idIdentity);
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
