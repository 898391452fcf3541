/*
 * Abstract base for RlsComuna with one lookup. LoadByID opens a connection from the REMUNERACIONES
 * connection string and asks the data-access Comuna class for the row matching idComuna. It then
 * disposes the connection in finally whether or not the query throws.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// This file can be edited to customize the behaviour(business). 
/// </summary>
namespace Remuneraciones.BusinessObjects
{
    public abstract class RlsComunaCRUD
    {

        #region RlsComunaCRUD Constructor

        public RlsComunaCRUD() { }
        #endregion

        #region LoadByID
        public Remuneraciones.DataSetFT.DSComuna LoadByID(string idComuna)
        {
            SqlConnection _connRemuneraciones = null;

            try
            {
                _connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
                Remuneraciones.DataAccess.Comuna ad_Comuna = new Remuneraciones.DataAccess.Comuna(_connRemuneraciones);
                // Only idComuna filters the query; unlike the Ano-based loaders, there is no Mes
                // or Ano parameter.
                return ad_Comuna.SelectByID(idComuna);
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
