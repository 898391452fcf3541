namespace Remuneraciones.EventsController
{
 using Remuneraciones.DataSetFT;
 using Remuneraciones.BusinessObjects;
 using Remuneraciones.SingleObjects;
 using System;
 using System.Data;
 public class Controller: ControllerCRUD
 {
  static Controller _instance = null;

  // private constructor means only GetInstance can call
  // use accessible static method to call private constructor
  private Controller() { }

  public static Controller GetInstance()
  {
   if (_instance == null) _instance = new Controller();
   return _instance;
  }

  public DSSucursal GetSucursalBrowse(string idEmpresa, int Mes, int Ano)
  {
   RlsSucursal rlsSucursal = new RlsSucursal();

   DSSucursal dsSucursal = rlsSucursal.LoadBrowse(idEmpresa, Mes, Ano);
   return (dsSucursal);
  }

  public DSUniNegocio GetUniNegocioBrowse(string idEmpresa, int Ano)
  {
   RlsUniNegocio rlsUniNegocio = new RlsUniNegocio();

   DSUniNegocio dsUniNegocio = rlsUniNegocio.LoadBrowse(idEmpresa, Ano);
   return (dsUniNegocio);
  }

  public DSCosto GetCostoBrowse(string idEmpresa, int Ano)
  {
   RlsCosto rlsCosto = new RlsCosto();

   DSCosto dsCosto = rlsCosto.LoadBrowse(idEmpresa, Ano);
   return (dsCosto);
  }


  public DSSindicatos GetSindicato(string idSindicato, string idEmpresa, int Mes, int Ano)
  {
   DSSindicatos dsSindicato = new RlsSindicato().LoadByID(idSindicato, idEmpresa, Mes, Ano);
   return (dsSindicato);
  }

  public DSHorarios GetHorarios(string idSindicato, string idEmpresa, int Mes, int Ano)
  {
   DSHorarios dsHorario = new RlsHorario().LoadByID(idSindicato, idEmpresa, Mes, Ano);
   return (dsHorario);
  }

  public DSCargos GetCargosBrowse(string idEmpresa, int Mes, int Ano)
  {
   RlsCargos rlsCargos = new RlsCargos();

   DSCargos dsCargos = rlsCargos.LoadBrowse(idEmpresa, Mes, Ano);
   return (dsCargos);
  }

  public DSEmpresa GetEmpresa(string idEmpresa, int Mes, int Ano)
  {
   RlsEmpresa rlsEmpresa = new RlsEmpresa();

   DSEmpresa dsEmpresa = rlsEmpresa.LoadBrowse(idEmpresa, Mes, Ano);
   return (dsEmpresa);
  }  
  public int LastMonthActive(string idEmpresa, int Ano)
  {
        RlsEmpresa rlsEmpresa = new RlsEmpresa();
        int dsEmpresa = rlsEmpresa.LastMonthActive(idEmpresa, Ano);
   return (dsEmpresa);
  }
  public DSEmpresaGeneral GetEmpresaGeneral(string idEmpresa, int idSistema)
  {
   RlsEmpresa rlsEmpresa = new RlsEmpresa();

   DSEmpresaGeneral dsEmpresa = rlsEmpresa.LoadGeneral(idEmpresa, idSistema);
   return (dsEmpresa);
  }
  public DSAfp GetAfp(string idAfp, int Mes, int Ano)
  {
   RlsAfp rlsAfp = new RlsAfp();

   DSAfp dsAfp = rlsAfp.Load(idAfp, Mes, Ano);
   return (dsAfp);
  }
  public DSPais GetPais(int idPais, int Ano)
  {
   RlsPais rlsPais = new RlsPais();

   DSPais dsPais = rlsPais.Load(idPais, Ano);
   return (dsPais);
  }
  
  public DSApv GetApv(string idApv, int Mes, int Ano)
  {
   RlsApv rlsApv = new RlsApv();

   DSApv dsApv = rlsApv.Load(idApv, Mes, Ano);
   return (dsApv);
  }

  public DSHaber GetHaberAnual(string idEmpresa, int Ano)
  {
   RlsHaberAnual rlsHaberAnual = new RlsHaberAnual();

   DSHaber dsHaberAnual = rlsHaberAnual.LoadAll(idEmpresa, Ano);
   return (dsHaberAnual);
  }

  public DSIsapre GetIsapre(string idIsapre, int Mes, int Ano)
  {
   RlsIsapre rlsIsapre = new RlsIsapre();

   DSIsapre dsIsapre = rlsIsapre.Load(idIsapre, Mes, Ano);
   return (dsIsapre);
  }

  public DSTrabajadorBrowse GetTrabajadorBrowse(string idNumero, int Mes, string idSucursalIni, string idSucursalFin, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   DSTrabajadorBrowse dsTrabajador = rlsTrabajador.LoadBrowse(idNumero, Mes, idSucursalIni, idSucursalFin, Ano);
   return (dsTrabajador);
  }
  public DSTrabajadorCtaCte GetTrabajadorCtasCtes(string idNumero, int Mes, string idTrabajador, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   DSTrabajadorCtaCte dsTrabajador = rlsTrabajador.LoadCtaCte(idNumero, Mes, idTrabajador, Ano);
   return (dsTrabajador);
  }
  
  public DSTrabajadorAPV GetTrabajadorApv(string idNumero, int Mes, string idTrabajador, int Ano)
  {
    RlsTrabajador rlsTrabajador = new RlsTrabajador();

    DSTrabajadorAPV dsTrabajador = rlsTrabajador.LoadApv(idNumero, Mes, idTrabajador, Ano);
   return (dsTrabajador);
  }


  public DSTrabajadorBrowse GetTrabajadorBrowse(string idNumero, int Mes, string idSucursalIni, string idSucursalFin, int Orden, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   DSTrabajadorBrowse dsTrabajador = rlsTrabajador.LoadBrowse(idNumero, Mes, idSucursalIni, idSucursalFin, Orden, Ano);
   return (dsTrabajador);
  }

  public string GetTrabajadorByRut(string idNumero, short Mes, int Rut, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   string IdTrabajador = rlsTrabajador.LoadByRut(idNumero, Mes, Rut, Ano);
   return (IdTrabajador);
  }

  public DSTrabajador GetTrabajadorByRutDS(string idNumero, short Mes, int Rut, int Ano)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   DSTrabajador dsTrabajador = rlsTrabajador.LoadTrabajadorByRut(idNumero, Mes, Rut, Ano);
   return (dsTrabajador);
  }

  public DSResumenPrevisional GetListadoResumenPrevisional(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   DSResumenPrevisional dsResumen = Listado.ListadoResumenPrevisional(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
   return (dsResumen);
  }
  
  public DataSet GetDepositos(string idEmpresa, int Mes, string idTrabajador, int Ano)
  {
   RlsListados Listado = new RlsListados();

   DataSet dsResumen = Listado.Depositos(idEmpresa, Mes, idTrabajador, Ano);
   return (dsResumen);
  }

  public DSLiquidaciones GetListadoLiquidaciones(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   DSLiquidaciones dsResumen = Listado.ListadoLiquidaciones(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, CentroIni, CentroFin, Ano);
   return (dsResumen);
  }
  public DSLibroRemuneraciones GetListadoLibroRemuneracion(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   DSLibroRemuneraciones dsResumen = Listado.ListadoLibroRemuneracion(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
   return (dsResumen);
  }

  public DSLibroRemuneracionesExcel GetListadoLibroRemuneracionExcel(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   DSLibroRemuneracionesExcel dsResumen = Listado.ListadoLibroRemuneracionExcel(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
   return (dsResumen);
  }

  public DSResumenRemuneracion GetListadoResumenRemuneracion(string idEmpresa, int Mes, string SucursalIni, string SucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, int SEmp, string CentroIni, string CentroFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   DSResumenRemuneracion dsResumen = Listado.ListadoResumenRemuneracion(idEmpresa, Mes, SucursalIni, SucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, SEmp, CentroIni, CentroFin, Ano);
   return (dsResumen);
  }

  public DSListadoVacacionesPendientes GetListadoVacacionesPendientes(string idEmpresa, int Mes, string idSucursalIni, string idSucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, string CentroIni, string CentroFin, int Tipo, DateTime Fecha, int AnoTope)
  {
   RlsListados Listado = new RlsListados();

   DSListadoVacacionesPendientes dsVacaciones = Listado.ListadoVacacionesPendientes(idEmpresa, Mes, idSucursalIni, idSucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, CentroIni, CentroFin, Tipo, Fecha, AnoTope);
   return (dsVacaciones);
  }

  public DSListadoProvisionVacaciones GetListadoProvisionVacaciones(string idEmpresa, int Mes, string idSucursalIni, string idSucursalFin, string TrabajadorIni, string TrabajadorFin, string UnidadIni, string UnidadFin, string CentroIni, string CentroFin, int Tipo, DateTime Fecha, DateTime FechaProv, int Ano)
  {
    RlsListados Listado = new RlsListados();

    DSListadoProvisionVacaciones dsVacaciones = Listado.ListadoProvisionVacaciones(idEmpresa, Mes, idSucursalIni, idSucursalFin, TrabajadorIni, TrabajadorFin, UnidadIni, UnidadFin, CentroIni, CentroFin, Tipo, Fecha, FechaProv, Ano);
    return (dsVacaciones);
  }

  public DSListadoImpuestoUnico GetListadoImpuestoUnico(string idEmpresa, string TrabajadorIni, string TrabajadorFin, int Ano)
  {
   RlsListados Listado = new RlsListados();

   DSListadoImpuestoUnico dsListado = Listado.ListadoImpuestoUnico(idEmpresa, TrabajadorIni, TrabajadorFin, Ano);
   return (dsListado);
  }

  public DSCertificadosSueldo GetCertificadoSueldo(string idEmpresa, int TrabajadorIni, int TrabajadorFin, int MesIni, int MesFin, int Periodo)
  {
   DSCertificadosSueldo  dset = new DSCertificadosSueldo();
   RlsListados Listado = new RlsListados();

   dset = Listado.CertificadoSueldos(idEmpresa, TrabajadorIni, TrabajadorFin, MesIni, MesFin, Periodo);
   return (dset);
  }

    public DSListadoAnualHaberPorMes GetListadoAnualHaberPorMes(string idEmpresa, string TrabajadorIni, string TrabajadorFin, string HaberIni, string HaberFin, int MesIni, int MesFin, int Ano)
  {
    RlsListados Listado = new RlsListados();

    DSListadoAnualHaberPorMes dsHaberes = Listado.ListadoAnualHaberesPorMes(idEmpresa, TrabajadorIni, TrabajadorFin, HaberIni, HaberFin, MesIni, MesFin, Ano);
    return (dsHaberes);
  }
  
  public DSListadoAnualHaberTrabajador GetListadoAnualHaberPorTrabajador(string idEmpresa, string TrabajadorIni, string TrabajadorFin, string HaberIni, string HaberFin, int MesIni, int MesFin, int Ano)
  {
    RlsListados Listado = new RlsListados();

    DSListadoAnualHaberTrabajador dsHaberes = Listado.ListadoAnualHaberesPorTrabajador(idEmpresa, TrabajadorIni, TrabajadorFin, HaberIni, HaberFin, MesIni, MesFin, Ano);
    return (dsHaberes);
  }
  
  public DSListadoVacacionesWebDetalle GetVacacionesWebDetalle(string idEmpresa, string idTrabajador, int Mes, int Ano)
 {
   RlsListados Listado = new RlsListados();

   DSListadoVacacionesWebDetalle dsVacaciones = Listado.VacacionesWebDetalle(idEmpresa,idTrabajador,Mes, Ano);
   return (dsVacaciones);

  }

 public DSListadoVacacionesWebResumen GetVacacionesWebResumen(string idEmpresa, string idTrabajador, int Mes, int Ano)
 {
   RlsListados Listado = new RlsListados();

   DSListadoVacacionesWebResumen dsVacaciones = Listado.VacacionesWebResumen(idEmpresa,idTrabajador,Mes, Ano);
   return (dsVacaciones);

  }
}
}
