/*
 * Exposes the payroll program's read operations for companies, branches, workers, social security
 * institutions and reports through one shared object. Every method builds a new business-object
 * instance from Remuneraciones.BusinessObjects, forwards its arguments to it unchanged and in the
 * same order, and returns that object's result. The controller keeps no data between calls apart
 * from its own single instance. It inherits the worker, position, cost, branch, business unit,
 * commune and city operations of ControllerCRUD, so one instance reaches both sets of methods.
 */
namespace Remuneraciones.EventsController
{
 using Remuneraciones.DataSetFT;
 using Remuneraciones.BusinessObjects;
 using Remuneraciones.SingleObjects;
 using System;
 using System.Data;
 /// <summary>
 /// Callers reach this class only through GetInstance, because the constructor is private. Each
 /// call works on fresh business objects, so calls do not depend on one another or need to run in
 /// any order.
 /// </summary>
 public class Controller: ControllerCRUD
 {
  /// <summary>
  /// Stays null until the first GetInstance call and then holds the single instance for as long as
  /// the class stays loaded.
  /// </summary>
  static Controller _instance = null;

  // private constructor means only GetInstance can call
  // use accessible static method to call private constructor
  private Controller() { }

  /// <summary>
  /// Creates the instance on the first call and returns that same object on every later call. Two
  /// successive calls therefore give back one reference, and anything set on it is seen by every
  /// caller.
  /// </summary>
  public static Controller GetInstance()
  {
   if (_instance == null) _instance = new Controller();
   return _instance;
  }

  /// <summary>
  /// Branch, business unit and cost center lists come back as typed datasets from LoadBrowse.
  /// Branches are filtered by company, month and year; units and cost centers take only company and
  /// year.
  /// </summary>
  public DSSucursal GetSucursalBrowse(string idEmpresa, int Mes, int Ano)
  {
   RlsSucursal rlsSucursal = new RlsSucursal();

   return rlsSucursal.LoadBrowse(idEmpresa, Mes, Ano);
  }

  public DSUniNegocio GetUniNegocioBrowse(string idEmpresa, int Ano)
  {
   RlsUniNegocio rlsUniNegocio = new RlsUniNegocio();

   return rlsUniNegocio.LoadBrowse(idEmpresa, Ano);
  }

  public DSCosto GetCostoBrowse(string idEmpresa, int Ano)
  {
   RlsCosto rlsCosto = new RlsCosto();

   return rlsCosto.LoadBrowse(idEmpresa, Ano);
  }


  /// <summary>
  /// Union and schedule lookups are keyed by their own id together with company, month and year,
  /// and go through LoadByID rather than LoadBrowse.
  /// </summary>
  public DSSindicatos GetSindicato(string idSindicato, string idEmpresa, int Mes, int Ano)
  {
   return new RlsSindicato().LoadByID(idSindicato, idEmpresa, Mes, Ano);
  }

  public DSHorarios GetHorarios(string idHorario, string idEmpresa, int Mes, int Ano)
  {
   return new RlsHorario().LoadByID(idHorario, idEmpresa, Mes, Ano);
  }

  public DSCargos GetCargosBrowse(string idEmpresa, int Mes, int Ano)
  {
   RlsCargos rlsCargos = new RlsCargos();

   return rlsCargos.LoadBrowse(idEmpresa, Mes, Ano);
  }

  /// <summary>
  /// Despite being a single-company getter, this goes through RlsEmpresa.LoadBrowse with company,
  /// month and year, so the dataset's shape follows that method.
  /// </summary>
  public DSEmpresa GetEmpresa(string idEmpresa, int Mes, int Ano)
  {
   RlsEmpresa rlsEmpresa = new RlsEmpresa();

   return rlsEmpresa.LoadBrowse(idEmpresa, Mes, Ano);
  }  
  /// <summary>
  /// Returns the month number that RlsEmpresa reports for the company and year, as a plain int
  /// rather than a dataset.
  /// </summary>
  public int LastMonthActive(string idEmpresa, int Ano)
  {
        RlsEmpresa rlsEmpresa = new RlsEmpresa();
   return rlsEmpresa.LastMonthActive(idEmpresa, Ano);
  }
  /// <summary>
  /// Takes a system id instead of a month and year, and loads through LoadGeneral.
  /// </summary>
  public DSEmpresaGeneral GetEmpresaGeneral(string idEmpresa, int idSistema)
  {
   RlsEmpresa rlsEmpresa = new RlsEmpresa();

   return rlsEmpresa.LoadGeneral(idEmpresa, idSistema);
  }
  /// <summary>
  /// Pension fund, voluntary savings and health insurer lookups take their id with month and year;
  /// the country lookup takes an int id and only the year.
  /// </summary>
  public DSAfp GetAfp(string idAfp, int Mes, int Ano)
  {
   RlsAfp rlsAfp = new RlsAfp();

   return rlsAfp.Load(idAfp, Mes, Ano);
  }
  public DSPais GetPais(int idPais, int Ano)
  {
   RlsPais rlsPais = new RlsPais();

   return rlsPais.Load(idPais, Ano);
  }
  
  public DSApv GetApv(string idApv, int Mes, int Ano)
  {
   RlsApv rlsApv = new RlsApv();

   return rlsApv.Load(idApv, Mes, Ano);
  }

  /// <summary>
  /// Loads every haber row for the company and year through LoadAll; no month is involved.
  /// </summary>
  public DSHaber GetHaberAnual(string idEmpresa, int Ano)
  {
   RlsHaberAnual rlsHaberAnual = new RlsHaberAnual();

   return rlsHaberAnual.LoadAll(idEmpresa, Ano);
  }

  public DSIsapre GetIsapre(string idIsapre, int Mes, int Ano)
  {
   RlsIsapre rlsIsapre = new RlsIsapre();

   return rlsIsapre.Load(idIsapre, Mes, Ano);
  }

  /// <summary>
  /// Overload without an ordering argument; it calls the five-argument LoadBrowse and leaves the
  /// row order to that method.
  /// </summary>
  public DSTrabajadorBrowse GetTrabajadorBrowse(string idNumero, int Mes, string idSucursalIni, string idSucursalFin, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   return rlsTrabajador.LoadBrowse(idNumero, Mes, idSucursalIni, idSucursalFin, Ano);
  }
  public DSTrabajadorCtaCte GetTrabajadorCtasCtes(string idNumero, int Mes, string idTrabajador, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   return rlsTrabajador.LoadCtaCte(idNumero, Mes, idTrabajador, Ano);
  }
  
  public DSTrabajadorAPV GetTrabajadorApv(string idNumero, int Mes, string idTrabajador, int Ano)
  {
    RlsTrabajador rlsTrabajador = new RlsTrabajador();

   return rlsTrabajador.LoadApv(idNumero, Mes, idTrabajador, Ano);
  }


  /// <summary>
  /// Same worker list as the overload above, with Orden passed on to choose the ordering. Note that
  /// here Ano comes after Orden.
  /// </summary>
  public DSTrabajadorBrowse GetTrabajadorBrowse(string idNumero, int Mes, string idSucursalIni, string idSucursalFin, int Orden, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   return rlsTrabajador.LoadBrowse(idNumero, Mes, idSucursalIni, idSucursalFin, Orden, Ano);
  }

  /// <summary>
  /// Mes is a short here, unlike the int month of most other methods, and the lookup by Rut returns
  /// a string from LoadByRut rather than a dataset.
  /// </summary>
  public string GetTrabajadorByRut(string idNumero, short Mes, int Rut, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   return rlsTrabajador.LoadByRut(idNumero, Mes, Rut, Ano);
  }

  /// <summary>
  /// Same Rut lookup as GetTrabajadorByRut, but it goes through LoadTrabajadorByRut and returns the
  /// full typed worker dataset.
  /// </summary>
  public DSTrabajador GetTrabajadorByRutDS(string idNumero, short Mes, int Rut, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   return rlsTrabajador.LoadTrabajadorByRut(idNumero, Mes, Rut, Ano);
  }

  /// <summary>
  /// Report methods from here on hand every filter to RlsListados positionally. Most filters come
  /// as Ini/Fin pairs for branch, worker, unit and center. Because many of the parameters are
  /// strings of the same type, swapping two of them compiles without error and silently changes the
  /// report.
  /// </summary>
  public DSResumenPrevisional GetListadoResumenPrevisional(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   return Listado.ListadoResumenPrevisional(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
  }
  
  /// <summary>
  /// The only method here that returns an untyped DataSet, which is why System.Data is imported.
  /// </summary>
  public DataSet GetDepositos(string idEmpresa, int Mes, string idTrabajador, int Ano)
  {
   RlsListados Listado = new RlsListados();

   return Listado.Depositos(idEmpresa, Mes, idTrabajador, Ano);
  }

  /// <summary>
  /// Unlike the neighbouring payroll book and summary reports, this one takes no SEmp argument.
  /// </summary>
  public DSLiquidaciones GetListadoLiquidaciones(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   return Listado.ListadoLiquidaciones(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, CentroIni, CentroFin, Ano);
  }
  public DSLibroRemuneraciones GetListadoLibroRemuneracion(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   return Listado.ListadoLibroRemuneracion(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
  }

  public DSLibroRemuneracionesExcel GetListadoLibroRemuneracionExcel(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   return Listado.ListadoLibroRemuneracionExcel(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
  }

  public DSResumenRemuneracion GetListadoResumenRemuneracion(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   return Listado.ListadoResumenRemuneracion(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
  }

  /// <summary>
  /// Takes a report type and a reference date, and takes AnoTope where the other reports take Ano,
  /// passing it to the same position of ListadoVacacionesPendientes.
  /// </summary>
  public DSListadoVacacionesPendientes GetListadoVacacionesPendientes(string idEmpresa, int Mes, string idSucursalIni, string idSucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, string CentroIni, string CentroFin, int Tipo, DateTime Fecha, int AnoTope)
  {
   RlsListados Listado = new RlsListados();

   return Listado.ListadoVacacionesPendientes(idEmpresa, Mes, idSucursalIni, idSucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, CentroIni, CentroFin, Tipo, Fecha, AnoTope);
  }

  /// <summary>
  /// Takes two dates, Fecha and FechaProv, plus Ano, and keeps them in that order for
  /// ListadoProvisionVacaciones.
  /// </summary>
  public DSListadoProvisionVacaciones GetListadoProvisionVacaciones(string idEmpresa, int Mes, string idSucursalIni, string idSucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, string CentroIni, string CentroFin, int Tipo, DateTime Fecha, DateTime FechaProv, int Ano)
  {
    RlsListados Listado = new RlsListados();

    return Listado.ListadoProvisionVacaciones(idEmpresa, Mes, idSucursalIni, idSucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, CentroIni, CentroFin, Tipo, Fecha, FechaProv, Ano);
  }

  /// <summary>
  /// Has no month or branch filters; only company, a worker range and the year reach
  /// ListadoImpuestoUnico.
  /// </summary>
  public DSListadoImpuestoUnico GetListadoImpuestoUnico(string idEmpresa, string TrabajadorIni, string TrabajadorFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   return Listado.ListadoImpuestoUnico(idEmpresa, TrabajadorIni, TrabajadorFin, Ano);
  }

  /// <summary>
  /// Here the worker range is given as ints rather than strings, and the year comes as Periodo
  /// together with a month range from MesIni to MesFin.
  /// </summary>
  public DSCertificadosSueldo GetCertificadoSueldo(string idEmpresa, int TrabajadorIni, int TrabajadorFin, int MesIni, int MesFin, int Periodo)
  {
   RlsListados Listado = new RlsListados();

   return Listado.CertificadoSueldos(idEmpresa, TrabajadorIni, TrabajadorFin, MesIni, MesFin, Periodo);
  }

    /// <summary>
    /// The two annual haber reports take the same arguments, a worker range, a haber range and a
    /// month range within one year, and differ only in the RlsListados method they call.
    /// </summary>
    public DSListadoAnualHaberPorMes GetListadoAnualHaberPorMes(string idEmpresa, string TrabajadorIni, string TrabajadorFin, string HaberIni, string HaberFin, int MesIni, int MesFin, int Ano)
  {
    RlsListados Listado = new RlsListados();

    return Listado.ListadoAnualHaberesPorMes(idEmpresa, TrabajadorIni, TrabajadorFin, HaberIni, HaberFin, MesIni, MesFin, Ano);
  }
  
  public DSListadoAnualHaberTrabajador GetListadoAnualHaberPorTrabajador(string idEmpresa, string TrabajadorIni, string TrabajadorFin, string HaberIni, string HaberFin, int MesIni, int MesFin, int Ano)
  {
    RlsListados Listado = new RlsListados();

    return Listado.ListadoAnualHaberesPorTrabajador(idEmpresa, TrabajadorIni, TrabajadorFin, HaberIni, HaberFin, MesIni, MesFin, Ano);
  }
  
  /// <summary>
  /// Detail and summary vacation views for one worker in a given month and year, each from its own
  /// RlsListados method.
  /// </summary>
  public DSListadoVacacionesWebDetalle GetVacacionesWebDetalle(string idEmpresa, string idTrabajador, int Mes, int Ano)
 {
   RlsListados Listado = new RlsListados();

   return Listado.VacacionesWebDetalle(idEmpresa,idTrabajador,Mes, Ano);

  }

 public DSListadoVacacionesWebResumen GetVacacionesWebResumen(string idEmpresa, string idTrabajador, int Mes, int Ano)
 {
   RlsListados Listado = new RlsListados();

   return Listado.VacacionesWebResumen(idEmpresa,idTrabajador,Mes, Ano);

  }
}
}
