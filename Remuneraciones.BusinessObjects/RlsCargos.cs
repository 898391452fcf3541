/*
 * Extends RlsCargosCRUD with a browse query. It lists DSCargos for idEmpresa and Mes from the
 * database that Utils.GetAnoConnection picks for Ano, then releases that connection in finally.
 */
using System;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
    public class RlsCargos : RlsCargosCRUD
    {
        #region RlsCargos Constructor

        public RlsCargos()
		{
		}

		#endregion

        public Remuneraciones.DataSetFT.DSCargos LoadBrowse(string idEmpresa, int Mes, int Ano)
        {
            SqlConnection _conn = null;
            try
            {
                _conn = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                Remuneraciones.DataAccess.Cargos ad_Cargos = new Remuneraciones.DataAccess.Cargos(_conn);
                // The data set is built before finally runs, so disposing the connection does not
                // change what the caller receives.
                return ad_Cargos.SelectBrowse(idEmpresa, Mes);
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
