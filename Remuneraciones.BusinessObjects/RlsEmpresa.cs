/*
 * Reads Empresa data for idEmpresa through the data-access Empresa class in three ways. A browse
 * filtered by Mes and a LastMonthActive lookup both use the database that Utils.GetAnoConnection
 * selects for Ano. LoadGeneral instead uses the GENERAL connection string and filters by
 * idSistema. Every method opens its own connection and disposes it in finally, so the calls can be
 * made in any order.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsEmpresa
    {
        #region RlsEmpresa Constructor

        public RlsEmpresa()
		{
		}

		#endregion

        public Remuneraciones.DataSetFT.DSEmpresa LoadBrowse(string idEmpresa, int Mes, int Ano)
        {
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Empresa ad_Empresa = new Remuneraciones.DataAccess.Empresa(_conn);
                return ad_Empresa.SelectBrowse(idEmpresa, Mes);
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

        /// <summary>
        /// Returns the int that Empresa.LastMonthActive computes for idEmpresa in the Ano database.
        /// Ano only picks the connection and is not forwarded.
        /// </summary>
        public int LastMonthActive(string idEmpresa, int Ano)
        {
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Empresa ad_Empresa = new Remuneraciones.DataAccess.Empresa(_conn);
                return ad_Empresa.LastMonthActive(idEmpresa);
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

        #region LoadGeneral
        public Remuneraciones.DataSetFT.DSEmpresaGeneral LoadGeneral(string idEmpresa, int idSistema)
        {
            SqlConnection _connRemuneraciones = null;

            try
            {
                // Unlike the other two methods, this one reads from the GENERAL connection string,
                // so the variable name _connRemuneraciones does not reflect the database used.
                _connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.GENERAL));
                Remuneraciones.DataAccess.Empresa ad_Empresa = new Remuneraciones.DataAccess.Empresa(_connRemuneraciones);
                return ad_Empresa.SelectGeneral(idEmpresa, idSistema);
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
