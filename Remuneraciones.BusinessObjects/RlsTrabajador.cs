/*
 * Extends RlsTrabajadorCRUD with read-only worker queries, each run against the database for year
 * Ano. Every method follows one pattern: get a connection from UtilsDB for that year's connection
 * string, wrap it in a new DataLayer.Trabajador, run one select, and dispose the connection in
 * finally before returning. Nothing is kept between calls. idNumero and mes go to every select,
 * while Ano only picks the database.
 */
using System;
using DataSetFT=Remuneraciones.DataSetFT;
using All=Remuneraciones.DataSetFT;
using DataLayer =Remuneraciones.DataAccess;
using Municipalidad.Utils;
using System.Data.SqlClient;

namespace Remuneraciones.BusinessObjects
{
	public class RlsTrabajador : RlsTrabajadorCRUD
	{
		public RlsTrabajador()
		{
		}

		/// <summary>
		/// Browses workers over a sucursal range; the six-argument overload below adds Orden and
		/// otherwise behaves the same.
		/// </summary>
		public All.DSTrabajadorBrowse LoadBrowse(string idNumero,int mes, string idSucursalIni, string idSucursalFin,int Ano)
		{
			SqlConnection sqlConn= null;
			All.DSTrabajadorBrowse _DSTrabajadorBrowse;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Trabajador rsTrabajador = new DataLayer.Trabajador(sqlConn);
				_DSTrabajadorBrowse = rsTrabajador.SelectBrowse(idNumero,mes, idSucursalIni, idSucursalFin);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSTrabajadorBrowse;		
		}

		/// <summary>
		/// Reads SelectCtasCtes for the single idTrabajador; LoadApv below has the same shape but
		/// calls SelectApv.
		/// </summary>
		public All.DSTrabajadorCtaCte LoadCtaCte(string idNumero,int mes, string idTrabajador,int Ano)
		{
			SqlConnection sqlConn= null;
			All.DSTrabajadorCtaCte _DSTrabajadorCtaCte;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Trabajador rsTrabajador = new DataLayer.Trabajador(sqlConn);
				_DSTrabajadorCtaCte = rsTrabajador.SelectCtasCtes(idNumero, mes, idTrabajador);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSTrabajadorCtaCte;		
		}

		public All.DSTrabajadorAPV LoadApv(string idNumero,int mes, string idTrabajador, int Ano)
		{
			SqlConnection sqlConn= null;
			All.DSTrabajadorAPV _DSTrabajadorAPV;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Trabajador rsTrabajador = new DataLayer.Trabajador(sqlConn);
				_DSTrabajadorAPV = rsTrabajador.SelectApv(idNumero,mes, idTrabajador);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSTrabajadorAPV;		
		}

		/// <summary>
		/// Chosen when six arguments are given; Orden is forwarded to SelectBrowse after the
		/// sucursal range.
		/// </summary>
		public All.DSTrabajadorBrowse LoadBrowse(string idNumero,int mes, string idSucursalIni, string idSucursalFin,int Orden , int Ano)
		{
			SqlConnection sqlConn= null;
			All.DSTrabajadorBrowse _DSTrabajadorBrowse;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Trabajador rsTrabajador = new DataLayer.Trabajador(sqlConn);
				_DSTrabajadorBrowse = rsTrabajador.SelectBrowse(idNumero,mes, idSucursalIni, idSucursalFin,Orden);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSTrabajadorBrowse;		
		}

		/// <summary>
		/// Returns only the id string that SelectByRut yields, not a DataSet; mes is a short here,
		/// so a caller holding an int month must cast it.
		/// </summary>
		public string LoadByRut(string idNumero,short mes,int Rut,int Ano)
		{
			SqlConnection sqlConn = null;
			string _id;
			try
			{
				sqlConn= UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Trabajador rs = new Remuneraciones.DataAccess.Trabajador(sqlConn);
				_id =rs.SelectByRut(idNumero,mes,Rut);
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();	
			}
			return _id;
		}

        /// <summary>
        /// Same lookup as LoadByRut, but returns the full DSTrabajador from SelectTrabajadorByRut
        /// instead of the id.
        /// </summary>
        public All.DSTrabajador LoadTrabajadorByRut(string idNumero, short mes, int Rut, int Ano)
        {
            SqlConnection sqlConn = null;
            All.DSTrabajador _DSTrabajador;
            try
            {
                sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                DataLayer.Trabajador rs = new Remuneraciones.DataAccess.Trabajador(sqlConn);
                _DSTrabajador = rs.SelectTrabajadorByRut(idNumero, mes, Rut);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (sqlConn != null) sqlConn.Dispose();
            }
            return _DSTrabajador;
        }

	}
}
