/*
 * Provides basic load, add, save and delete operations for workers, together with lookups of
 * positions, cost centers, branches, business units, communes and cities. Each method creates a
 * new business object, passes its arguments through, and returns the result unchanged. For
 * workers, AddTrabajador and SaveTrabajador first pack every field into a SglTrabajador before
 * handing it on. The class holds no fields, so its methods share no state and can be called in any
 * order.
 */
namespace Remuneraciones.EventsController
{
 using Remuneraciones.DataSetFT;
 using Remuneraciones.BusinessObjects;
 using Remuneraciones.SingleObjects;
 using System;
 
 /// <summary>
 /// Abstract and stateless; Controller derives from it, and these operations are used through
 /// Controller.GetInstance.
 /// </summary>
 public abstract class ControllerCRUD
 {
  public DSTrabajador GetTrabajadorAll()
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();

   return rlsTrabajador.LoadAll();
  }

  /// <summary>
  /// Workers are keyed by idNumero, a short month, the worker id and the year; the same first three
  /// keys appear in DeleteTrabajador.
  /// </summary>
  public DSTrabajador GetTrabajador(string idNumero, short mes, string idTrabajador, int Ano)
  {
   return new RlsTrabajador().LoadByID(idNumero,mes,idTrabajador,Ano);
  }

  /// <summary>
  /// Copies every argument, in signature order, into a new SglTrabajador and returns the long
  /// produced by RlsTrabajador.Add. The constructor call must match this parameter list position by
  /// position: many neighbours share a type (ids as strings, the three time-of-day values as
  /// DateTime, several short or double mode and amount pairs), so a misplaced argument still
  /// compiles and stores a value in the wrong field.
  /// </summary>
  public long AddTrabajador(string idNumero, short mes, string idTrabajador, string idCargo, int idPais, string idSucursal, string idAfp, string idAfpInp, string idIsapre, string idHorario, string idCentro, string idUnidad, string idSindicatos, string nombre, string paterno, string materno, int rut, string dv, string direccion, string mail, string idComuna, byte estadoCivil, bool nacionalidad, DateTime horaEntrada, DateTime horaSalida, DateTime tiempoColacion, string telefono,  string afpIndemnizacion, bool aportIndemnizacion, byte tipoSueldo, byte tipoContrato, bool calculoSueldo, string profesion, bool sexo, DateTime fecNaci, DateTime fecIng, DateTime fecReconoce, DateTime fechaTermino, short modoApv, double montoApv, short modoAhorro, double montoAhorro, bool jubilado, short modoPactado, double montoPactado, short modoCotiAdicional, double montoCotAdicional, short modoLey18566, double montoLey18566, byte modoSueldo, double montoSueldo, int sueldoBase, int colacion, int movilizacion, short tipoGratificacion, int montoGratificacion, byte tramoCargas, short cargas, short cargasInvalides, bool cargasMaternales, short cargasRetroactivas, int montoRetroactivas, bool ley19404, bool seguroCesantia, short movimientoAfp, short movimientoIsapre, bool proporcionarIsapre, string fun, int impoLicencia, byte error, bool activo, string idUser, object foto, string idCtaContable, string unidad, string centro)
  {
   SglTrabajador sglTrabajador = new SglTrabajador(idNumero, mes, idTrabajador, idCargo, idPais, idSucursal, idAfp, idAfpInp, idIsapre, idHorario, idCentro, idUnidad, idSindicatos, nombre, paterno, materno, rut, dv, direccion, mail, idComuna, estadoCivil, nacionalidad, horaEntrada, horaSalida, tiempoColacion, telefono, afpIndemnizacion, aportIndemnizacion, tipoSueldo, tipoContrato, calculoSueldo, profesion, sexo, fecNaci, fecIng, fecReconoce, fechaTermino,
modoApv, montoApv, modoAhorro, montoAhorro, jubilado, modoPactado, montoPactado, modoCotiAdicional, montoCotAdicional, modoLey18566, montoLey18566, modoSueldo, montoSueldo, sueldoBase, colacion, movilizacion, tipoGratificacion, montoGratificacion, tramoCargas, cargas, cargasInvalides, cargasMaternales, cargasRetroactivas, montoRetroactivas, ley19404, seguroCesantia, movimientoAfp, movimientoIsapre, proporcionarIsapre, fun, impoLicencia, error, activo, idUser, foto, idCtaContable, unidad, centro);
   RlsTrabajador rlsTrabajador = new RlsTrabajador();
   return (rlsTrabajador.Add(sglTrabajador));
  }

  /// <summary>
  /// Takes the same argument list as AddTrabajador and builds the SglTrabajador the same way, but
  /// passes it to RlsTrabajador.Save and returns nothing, so callers get no result from the save.
  /// </summary>
  public void SaveTrabajador(string idNumero, short mes, string idTrabajador, string idCargo, int idPais, string idSucursal, string idAfp, string idAfpInp, string idIsapre, string idHorario, string idCentro, string idUnidad, string idSindicatos, string nombre, string paterno, string materno, int rut, string dv, string direccion, string mail, string idComuna, byte estadoCivil, bool nacionalidad, DateTime horaEntrada, DateTime horaSalida, DateTime tiempoColacion, string telefono,  string afpIndemnizacion, bool aportIndemnizacion, byte tipoSueldo, byte tipoContrato, bool calculoSueldo, string profesion, bool sexo, DateTime fecNaci, DateTime fecIng, DateTime fecReconoce, DateTime fechaTermino, short modoApv, double montoApv, short modoAhorro, double montoAhorro, bool jubilado, short modoPactado, double montoPactado, short modoCotiAdicional, double montoCotAdicional, short modoLey18566, double montoLey18566, byte modoSueldo, double montoSueldo, int sueldoBase, int colacion, int movilizacion, short tipoGratificacion, int montoGratificacion, byte tramoCargas, short cargas, short cargasInvalides, bool cargasMaternales, short cargasRetroactivas, int montoRetroactivas, bool ley19404, bool seguroCesantia, short movimientoAfp, short movimientoIsapre, bool proporcionarIsapre, string fun, int impoLicencia, byte error, bool activo, string idUser, object foto, string idCtaContable, string unidad, string centro)
  {
   SglTrabajador sglTrabajador = new SglTrabajador(idNumero, mes, idTrabajador, idCargo, idPais, idSucursal, idAfp, idAfpInp, idIsapre, idHorario, idCentro, idUnidad, idSindicatos, nombre, paterno, materno, rut, dv, direccion, mail, idComuna, estadoCivil, nacionalidad, horaEntrada, horaSalida, tiempoColacion, telefono, afpIndemnizacion, aportIndemnizacion, tipoSueldo, tipoContrato, calculoSueldo, profesion, sexo, fecNaci, fecIng, fecReconoce, fechaTermino,
       modoApv, montoApv, modoAhorro, montoAhorro, jubilado, modoPactado, montoPactado, modoCotiAdicional, montoCotAdicional, modoLey18566, montoLey18566, modoSueldo, montoSueldo, sueldoBase, colacion, movilizacion, tipoGratificacion, montoGratificacion, tramoCargas, cargas, cargasInvalides, cargasMaternales, cargasRetroactivas, montoRetroactivas, ley19404, seguroCesantia, movimientoAfp, movimientoIsapre, proporcionarIsapre, fun, impoLicencia, error, activo, idUser, foto, idCtaContable, unidad, centro);
   RlsTrabajador rlsTrabajador = new RlsTrabajador();
   rlsTrabajador.Save(sglTrabajador);
  }

  /// <summary>
  /// Removes a worker by idNumero, month and worker id. Unlike GetTrabajador, it takes no year
  /// argument.
  /// </summary>
  public void DeleteTrabajador(string idNumero, short mes, string idTrabajador)
  {
   RlsTrabajador rlsTrabajador = new RlsTrabajador();
   rlsTrabajador.Delete(idNumero, mes, idTrabajador);
  }


  public DSCargos GetCargosAll()
  {
   RlsCargos rlsCargos = new RlsCargos();

   return rlsCargos.LoadAll();
  }

  /// <summary>
  /// Positions are looked up by idNumero and position id for a given month and year.
  /// </summary>
  public DSCargos GetCargos(string idNumero, string idCargo, int Mes, int Ano)
  {
   return new RlsCargos().LoadByID(idNumero,idCargo,Mes,Ano);
  }
  
  public DSCosto GetCostoAll()
  {
   RlsCosto rlsCosto = new RlsCosto();

   return rlsCosto.LoadAll();
  }

  /// <summary>
  /// Cost centers are looked up by an int identity rather than by company and code.
  /// </summary>
  public DSCosto GetCosto(int idIdentity)
  {
   return new RlsCosto().LoadByID(idIdentity);
  }
  
  /// <summary>
  /// The only All loader here that takes an argument; branches are listed for a given year.
  /// </summary>
  public DSSucursal GetSucursalAll(int Ano)
  {
   RlsSucursal rlsSucursal = new RlsSucursal();

   return rlsSucursal.LoadAll(Ano);
  }



  public DSUniNegocio GetUniNegocioAll()
  {
   RlsUniNegocio rlsUniNegocio = new RlsUniNegocio();

   return rlsUniNegocio.LoadAll();
  }

  /// <summary>
  /// A business unit is identified by both its own id and the company id.
  /// </summary>
  public DSUniNegocio GetUniNegocio(string idUniNegocio, string idEmpresa)
  {
   return new RlsUniNegocio().LoadByID(idUniNegocio, idEmpresa);
  }

    /// <summary>
    /// Communes and cities are looked up by a string id alone, with no company, month or year.
    /// </summary>
    public DSComuna GetComuna(string idComuna)
        {
   return new RlsComuna().LoadByID(idComuna);
  }

  public DSCiudad GetCiudad(string idCiudad)
  {
   RlsCiudad rlsCiudad = new RlsCiudad();
   return rlsCiudad.LoadByID(idCiudad);
  }
 }
}
