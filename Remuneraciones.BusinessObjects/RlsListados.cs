/*
 * Runs payroll report queries, each against the database for one year. Every public method gets a
 * connection for the year's connection string, wraps it in a new DataLayer.Listados, returns the
 * typed DataSet that query produces, and disposes the connection in finally whether or not the
 * query throws. The year argument (Ano, AnoTope or Periodo) picks the database through
 * Utils.GetAnoConnection; some methods also forward it to the data layer and others do not. No
 * state is shared between calls, so the methods can run in any order, and the returned DataSet
 * outlives the connection that filled it.
 */
using System;
using All=Remuneraciones.DataSetFT;
using DataLayer=Remuneraciones.DataAccess;
using DataSetFT=Remuneraciones.DataSetFT;
using Municipalidad.Utils;

namespace Remuneraciones.BusinessObjects
{
	/// <summary>
	/// Holds no fields, so one instance can serve any number of report calls.
	/// </summary>
	public class RlsListados
	{
		public RlsListados()
		{
		}

		/// <summary>
		/// The year only picks the database here; the other filters, SEmp included, go to the data
		/// layer in the order they arrive, without Ano.
		/// </summary>
		public All.DSResumenPrevisional ListadoResumenPrevisional (string idEmpresa,int Mes,string SucursalIni,string SucursalFin ,string TrabajadorIni ,string TrabajadorFin ,string UnidadIni ,string UnidadFin,int SEmp,string CentroIni ,string CentroFin,int Ano)
		{
			// Stays null until a connection is obtained, so finally can tell whether there is
			// anything to dispose when GetAnoConnection or GetConnection throws.
			System.Data.SqlClient.SqlConnection sqlConn = null;
			All.DSResumenPrevisional _DSResumenPrevisional;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSResumenPrevisional = rs.ListadoResumenPrevisional (idEmpresa,Mes,SucursalIni,SucursalFin ,TrabajadorIni ,TrabajadorFin ,UnidadIni ,UnidadFin,SEmp,CentroIni ,CentroFin);
			}
			catch( Exception e )
			{
				// Rethrows to the caller; the finally block still disposes the connection before
				// the exception leaves the method.
				throw e;
			}
			finally
			{
				// Runs on success and on failure alike, so a failed query leaves no connection
				// behind.
				if (sqlConn != null) sqlConn.Dispose();
			}
			// Reached only when the query succeeded, because the catch block always throws; that
			// is why the result variable needs no initial value.
			return _DSResumenPrevisional;
		}

		/// <summary>
		/// Queries a single idTrabajador for one month, with no range filters; Ano picks the
		/// database and is not forwarded.
		/// </summary>
		public System.Data.DataSet Depositos (string idEmpresa,int Mes,string idTrabajador,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			System.Data.DataSet _DataSet;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DataSet= rs.Depositos (idEmpresa,Mes,idTrabajador);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DataSet;
		}

		/// <summary>
		/// Unlike ListadoResumenPrevisional, this takes no SEmp and forwards Ano to the data layer
		/// as well as using it to pick the database.
		/// </summary>
		public DataSetFT.DSLiquidaciones ListadoLiquidaciones (string idEmpresa,int Mes,string SucursalIni,string SucursalFin,string TrabajadorIni ,string TrabajadorFin ,
			string UnidadIni ,string UnidadFin,string CentroIni ,string CentroFin,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSLiquidaciones _DSLiquidaciones;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSLiquidaciones = rs.ListadoLiquidaciones (idEmpresa,Mes,SucursalIni,SucursalFin,TrabajadorIni ,TrabajadorFin ,UnidadIni ,UnidadFin ,CentroIni ,CentroFin,Ano);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSLiquidaciones;
		}

		/// <summary>
		/// Forwards both SEmp and Ano; it has the same parameter list as
		/// ListadoLibroRemuneracionExcel, which differs only in the data-layer call and the DataSet
		/// type returned.
		/// </summary>
		public DataSetFT.DSLibroRemuneraciones ListadoLibroRemuneracion(string idEmpresa,int Mes ,string SucursalIni,string SucursalFin,string TrabajadorIni ,string TrabajadorFin ,string UnidadIni ,string UnidadFin,int SEmp,string CentroIni ,string CentroFin,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSLibroRemuneraciones _DSLibroRemuneraciones;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSLibroRemuneraciones= rs.ListadoLibroRemuneraciones(idEmpresa,Mes ,SucursalIni ,SucursalFin ,TrabajadorIni ,TrabajadorFin ,UnidadIni ,UnidadFin,SEmp,CentroIni ,CentroFin,Ano);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSLibroRemuneraciones;
		}

		/// <summary>
		/// Calls ListadoLibroRemuneracionesExcel with exactly the arguments
		/// ListadoLibroRemuneracion uses, returning the Excel-shaped DataSet instead.
		/// </summary>
		public DataSetFT.DSLibroRemuneracionesExcel ListadoLibroRemuneracionExcel(string idEmpresa,int Mes ,string SucursalIni,string SucursalFin,string TrabajadorIni ,string TrabajadorFin ,string UnidadIni ,string UnidadFin,int SEmp,string CentroIni ,string CentroFin,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSLibroRemuneracionesExcel _DSLibroRemuneraciones;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSLibroRemuneraciones= rs.ListadoLibroRemuneracionesExcel(idEmpresa,Mes ,SucursalIni ,SucursalFin ,TrabajadorIni ,TrabajadorFin ,UnidadIni ,UnidadFin,SEmp,CentroIni ,CentroFin,Ano);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSLibroRemuneraciones;
		}

		/// <summary>
		/// Same argument handling as ListadoResumenPrevisional: SEmp is forwarded, while Ano only
		/// picks the database.
		/// </summary>
		public DataSetFT.DSResumenRemuneracion	ListadoResumenRemuneracion(string idEmpresa,int  Mes,string SucursalIni,string SucursalFin ,string TrabajadorIni ,string TrabajadorFin ,
			string UnidadIni ,string UnidadFin,int  SEmp,string CentroIni ,string CentroFin,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSResumenRemuneracion _DSResumenRemuneracion;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSResumenRemuneracion= rs.ListadoResumenRemuneracion (idEmpresa,Mes,SucursalIni ,SucursalFin ,TrabajadorIni ,TrabajadorFin ,UnidadIni ,UnidadFin,SEmp,CentroIni ,CentroFin);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSResumenRemuneracion;
		}

		/// <summary>
		/// There is no separate year argument: AnoTope picks the database and is also forwarded
		/// last, after Tipo and Fecha.
		/// </summary>
		public DataSetFT.DSListadoVacacionesPendientes ListadoVacacionesPendientes (string idEmpresa, int Mes,string idSucursalIni ,string idSucursalFin,string TrabajadorIni 
			,string TrabajadorFin ,string UnidadIni ,string UnidadFin,string CentroIni ,string CentroFin,int Tipo ,DateTime Fecha,int AnoTope)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSListadoVacacionesPendientes _DSListadoVacacionesPendientes;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(AnoTope));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSListadoVacacionesPendientes= rs.ListadoVacacionesPendientes(idEmpresa ,Mes ,idSucursalIni ,idSucursalFin,TrabajadorIni 
					,TrabajadorFin ,UnidadIni ,UnidadFin,CentroIni ,CentroFin,Tipo ,Fecha,AnoTope);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSListadoVacacionesPendientes;
		}

		/// <summary>
		/// Forwards two dates, Fecha then FechaProv, followed by Ano, which also picks the
		/// database; both dates are DateTime, so swapping them at a call site would still compile.
		/// </summary>
		public DataSetFT.DSListadoProvisionVacaciones ListadoProvisionVacaciones(string idEmpresa,int Mes ,string idSucursalIni ,string idSucursalFin,string TrabajadorIni 
			,string TrabajadorFin ,string UnidadIni ,string UnidadFin,string CentroIni,string CentroFin,int Tipo ,DateTime Fecha ,DateTime FechaProv,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSListadoProvisionVacaciones _DSListadoProvisionVacaciones;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSListadoProvisionVacaciones= rs.ListadoProvisionVacaciones(idEmpresa ,Mes ,idSucursalIni ,idSucursalFin,TrabajadorIni 
					,TrabajadorFin ,UnidadIni ,UnidadFin,CentroIni ,CentroFin,Tipo ,Fecha ,FechaProv,Ano);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSListadoProvisionVacaciones;
		}

		/// <summary>
		/// Takes only a worker range and the year; Ano both picks the database and is forwarded.
		/// </summary>
		public DataSetFT.DSListadoImpuestoUnico ListadoImpuestoUnico (string idEmpresa,string TrabajadorIni ,string TrabajadorFin ,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSListadoImpuestoUnico _DSListadoImpuestoUnico;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSListadoImpuestoUnico= rs.ListadoImpuestoUnico(idEmpresa ,TrabajadorIni ,TrabajadorFin ,Ano);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSListadoImpuestoUnico;
		}

		/// <summary>
		/// Worker bounds are ints here, unlike the string bounds elsewhere, and Periodo acts as the
		/// year: it picks the database and is forwarded after the month range MesIni to MesFin.
		/// </summary>
		public DataSetFT.DSCertificadosSueldo CertificadoSueldos (string idEmpresa ,int TrabajadorIni ,int TrabajadorFin ,int MesIni ,int MesFin,int Periodo)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSCertificadosSueldo _DSCertificadosSueldo;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Periodo));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSCertificadosSueldo= rs.CertificadoSueldos (idEmpresa ,TrabajadorIni ,TrabajadorFin ,MesIni ,MesFin,Periodo);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSCertificadosSueldo;
		}



		/// <summary>
		/// Filters by worker range, Haber range and month range; Ano picks the database but is not
		/// forwarded, so the database alone fixes the year.
		/// </summary>
		public DataSetFT.DSListadoAnualHaberPorMes ListadoAnualHaberesPorMes(string idEmpresa ,string TrabajadorIni ,string TrabajadorFin ,string HaberIni ,string HaberFin ,int MesIni ,int MesFin,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSListadoAnualHaberPorMes _DSListadoAnualHaberPorMes;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSListadoAnualHaberPorMes= rs.ListadoAnualHaberesPorMes (idEmpresa ,TrabajadorIni ,TrabajadorFin ,HaberIni ,HaberFin ,MesIni ,MesFin);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSListadoAnualHaberPorMes;
		}

		/// <summary>
		/// Takes the same arguments as ListadoAnualHaberesPorMes; only the data-layer call and the
		/// shape of the result differ.
		/// </summary>
		public DataSetFT.DSListadoAnualHaberTrabajador ListadoAnualHaberesPorTrabajador(string idEmpresa ,string TrabajadorIni ,string TrabajadorFin ,string HaberIni ,string HaberFin ,int MesIni ,int MesFin,int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
			DataSetFT.DSListadoAnualHaberTrabajador _DSListadoAnualHaberTrabajador;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
				_DSListadoAnualHaberTrabajador= rs.ListadoAnualHaberesPorTrabajador (idEmpresa ,TrabajadorIni ,TrabajadorFin ,HaberIni ,HaberFin ,MesIni ,MesFin);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
			return _DSListadoAnualHaberTrabajador;
		}



        /// <summary>
        /// Shares its signature with VacacionesWebResumen below; each opens and disposes its own
        /// connection, so a caller needing both pays for two connections.
        /// </summary>
        public DataSetFT.DSListadoVacacionesWebDetalle VacacionesWebDetalle(string idEmpresa, string idTrabajador, int Mes, int Ano)
		{
			System.Data.SqlClient.SqlConnection sqlConn = null;
            DataSetFT.DSListadoVacacionesWebDetalle _DSListadoVacacionesWebDetalle;
			try
			{
				sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
                _DSListadoVacacionesWebDetalle = rs.VacacionesWebDetalle(idEmpresa, idTrabajador, Mes);
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if (sqlConn != null) sqlConn.Dispose();
			}
            return _DSListadoVacacionesWebDetalle;
		}

        public DataSetFT.DSListadoVacacionesWebResumen VacacionesWebResumen(string idEmpresa, string idTrabajador, int Mes, int Ano)
        {
            System.Data.SqlClient.SqlConnection sqlConn = null;
            DataSetFT.DSListadoVacacionesWebResumen _DSListadoVacacionesWebResumen;
            try
            {
                sqlConn = UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
                DataLayer.Listados rs = new DataLayer.Listados(sqlConn);
                _DSListadoVacacionesWebResumen = rs.VacacionesWebResumen(idEmpresa, idTrabajador, Mes);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (sqlConn != null) sqlConn.Dispose();
            }
            return _DSListadoVacacionesWebResumen;
        }

			

	}
}
