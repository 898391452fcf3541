/*
 * Gives callers one entry point to the security data: audit records, web users, web modules,
 * companies, branches and permissions. Every method creates a new Rls object for the call. Write
 * methods also build an Sgl object from their arguments. Each method then returns or forwards that
 * Rls object's result, so neither class keeps any data between calls. ControllerCRUD holds the
 * load, add, save and delete operations for three entities. Controller adds queries for companies,
 * branches, passwords and permissions, and is reached only through GetInstance. No method depends
 * on another having been called first.
 */
using System;
using System.Collections;
using Municipalidad.Utils;
using Seguridad.BusinessObjects;
using Seguridad.DataSetFT;
using Seguridad.SingleObjects;

namespace Seguridad.EventsController
{
    /// <summary>
    /// Abstract base holding the CRUD operations; its protected constructor means only a derived
    /// class such as Controller can create it.
    /// </summary>
    public abstract class ControllerCRUD
    {
        protected ControllerCRUD()
        {
        }
        public DSAuditoria GetAuditoriaAll()
        {
            RlsAuditoria wRlsAuditoria = new RlsAuditoria();
            return wRlsAuditoria.LoadAll();
        }
        public DSAuditoria GetAuditoria(int idAuditoria)
        {
            return new RlsAuditoria().LoadByID(idAuditoria);
        }
        /// <summary>
        /// Returns the int produced by RlsAuditoria.Add without changing it.
        /// </summary>
        public int AddAuditoria(int idSistema, int idUsuario, DateTime fecha, int idRegistro, string descripcion, string accion, string codigoRegistro)
        {
            SglAuditoria wSgl = new SglAuditoria(idSistema, idUsuario, fecha, idRegistro, descripcion, accion, codigoRegistro);
            RlsAuditoria wRls = new RlsAuditoria();
            return wRls.Add(wSgl);
        }
        /// <summary>
        /// Differs from AddAuditoria by passing idAuditoria into the SglAuditoria constructor,
        /// which picks out the existing row for Save.
        /// </summary>
        public void SaveAuditoria(int idAuditoria, int idSistema, int idUsuario, DateTime fecha, int idRegistro, string descripcion, string accion, string codigoRegistro)
        {
            SglAuditoria wSgl = new SglAuditoria(idAuditoria, idSistema, idUsuario, fecha, idRegistro, descripcion, accion, codigoRegistro);
            RlsAuditoria wRls = new RlsAuditoria();
            wRls.Save(wSgl);
        }
        public void DeleteAuditoria(int idAuditoria)
        {
            RlsAuditoria wRls = new RlsAuditoria();
            wRls.Delete(idAuditoria);
        }
        public DSUsuarioWeb GetUsuarioWebAll()
        {
            RlsUsuarioWeb wRlsUsuarioWeb = new RlsUsuarioWeb();
            return wRlsUsuarioWeb.LoadAll();
        }
        public DSUsuarioWeb GetUsuarioWeb(int idUsuarioWeb)
        {
            return new RlsUsuarioWeb().LoadByID(idUsuarioWeb);
        }
        /// <summary>
        /// The password and salt hash are passed through exactly as received; nothing here hashes
        /// them. The system id and wLista go to Add separately from the user object.
        /// </summary>
        public int AddUsuarioWeb(string rut, string dV, string nombre, string paterno, string materno, string mail, int tipoUsuario, bool habilitada, bool cambiarPasswordInicio, string contrasena, string saltHash, int idSistema, ArrayList wLista)
        {
            SglUsuarioWeb wSgl = new SglUsuarioWeb(rut, dV, nombre, paterno, materno, mail, tipoUsuario, habilitada, cambiarPasswordInicio, contrasena, saltHash);
            RlsUsuarioWeb wRls = new RlsUsuarioWeb();
            // The constructor used above takes no id, so the id field is set to Int32.MinValue
            // explicitly before Add.
            wSgl.idUsuarioWeb = Int32.MinValue;
            return wRls.Add(wSgl, idSistema, wLista);
        }
        /// <summary>
        /// This overload builds the user without a password or salt, so Save receives neither;
        /// passwords change through UsuarioChangePassword.
        /// </summary>
        public void SaveUsuarioWeb(int idUsuarioWeb, string rut, string dV, string nombre, string paterno, string materno, string mail, int tipoUsuario, bool habilitada, bool cambiarPasswordInicio, ArrayList wList)
        {
            SglUsuarioWeb wSgl = new SglUsuarioWeb(idUsuarioWeb, rut, dV, nombre, paterno, materno, mail, tipoUsuario, habilitada, cambiarPasswordInicio);
            RlsUsuarioWeb wRls = new RlsUsuarioWeb();
            // The system id is always ExpertaGSH, which is 2, whatever system the caller works in.
            // AddUsuarioWeb, by contrast, takes idSistema as a parameter.
            wRls.Save(wSgl, (int)Controller.Sistemas.ExpertaGSH, wList);
        }
        public void DeleteUsuarioWeb(int idUsuarioWeb)
        {
            RlsUsuarioWeb wRls = new RlsUsuarioWeb();
            wRls.Delete(idUsuarioWeb);
        }
        public DSModuloWeb GetModuloWebAll()
        {
            RlsModuloWeb wRlsModuloWeb = new RlsModuloWeb();
            return wRlsModuloWeb.LoadAll();
        }
        public DSModuloWeb GetModuloWeb(int idModuloWeb)
        {
            return new RlsModuloWeb().LoadByID(idModuloWeb);
        }
        public int AddModuloWeb(int idSistema, string link, string nombreDisplay, int nivel, int idNivelAnterior, bool enableInAdmin, bool enableInUser)
        {
            SglModuloWeb wSgl = new SglModuloWeb(idSistema, link, nombreDisplay, nivel, idNivelAnterior, enableInAdmin, enableInUser);
            RlsModuloWeb wRls = new RlsModuloWeb();
            return wRls.Add(wSgl);
        }
        public void SaveModuloWeb(int idModuloWeb, int idSistema, string link, string nombreDisplay, int nivel, int idNivelAnterior, bool enableInAdmin, bool enableInUser)
        {
            SglModuloWeb wSgl = new SglModuloWeb(idModuloWeb, idSistema, link, nombreDisplay, nivel, idNivelAnterior, enableInAdmin, enableInUser);
            RlsModuloWeb wRls = new RlsModuloWeb();
            wRls.Save(wSgl);
        }
        public void DeleteModuloWeb(int idModuloWeb)
        {
            RlsModuloWeb wRls = new RlsModuloWeb();
            wRls.Delete(idModuloWeb);
        }
    }

    public class Controller : ControllerCRUD
    {
        #region Campos
        /// <summary>
        /// Holds the single Controller; it stays null until the first GetInstance call creates it.
        /// </summary>
        static private Controller _instance = null;
        #endregion
        #region Constructor
        private Controller()
        {
        }
        #endregion
        /// <summary>
        /// Months count from zero, so a calendar month number maps to its member value minus one:
        /// March (3) is Marzo = 2 and December (12) is Diciembre = 11.
        /// </summary>
        public enum Meses
        {
            Enero = 0,
            Febrero = 1,
            Marzo = 2,
            Abril = 3,
            Mayo = 4,
            Junio = 5,
            Julio = 6,
            Agosto = 7,
            Septiembre = 8,
            Octubre = 9,
            Noviembre = 10,
            Diciembre = 11
        }

        /// <summary>
        /// All three members share the value 2, so each casts to 2 and they compare equal.
        /// Converting the value back to a name cannot tell them apart.
        /// </summary>
        public enum Sistemas
        {
            ExpertaGSH = 2,
            Remuneraciones = 2,
            AsistenciaP = 2
        }

        /// <summary>
        /// The private constructor makes this the only way to get a Controller; each call after the
        /// first returns the same instance.
        /// </summary>
        public static Controller GetInstance()
        {
            if (_instance == null)
                _instance = new Controller();
            return _instance;   
        }
        /// <summary>
        /// This overload also filters by user and passes the Exist flag through; the one below
        /// filters by system only.
        /// </summary>
        public DSEmpresas GetEmpresas(int idSistema, int idUsuario, Boolean Exist)
        {
            RlsEmpresa rlsEmpresa = new RlsEmpresa();
            return rlsEmpresa.LoadEmpresasAll(idSistema, idUsuario, Exist);
        }
        public DSEmpresas GetEmpresas(int idSistema)
        {
            RlsEmpresa rlsEmpresa = new RlsEmpresa();
            return rlsEmpresa.LoadEmpresasAll(idSistema);
        }
        /// <summary>
        /// Takes a Sistemas member and casts it to int. Since every member is 2, the loader always
        /// receives 2.
        /// </summary>
        public DSEmpresaAno GetEmpresasAno(String idEmpresa, Sistemas idSistema)
        {
            RlsEmpresa rlsEmpresa = new RlsEmpresa();
            return rlsEmpresa.LoadEmpresasAno(idEmpresa, (int)idSistema);
        }
        public void UsuarioEmpresaSave(int idUsuarioWeb, int idSistema, ArrayList ArrayEmpresa)
        {
            RlsUsuarioWeb wUsuario = new RlsUsuarioWeb();
            wUsuario.UsuarioEmpresaSave(idUsuarioWeb,idSistema, ArrayEmpresa);
        }
        public void UsuarioSucursalSave(int idUsuarioWeb, ArrayList ArraySucursal)
        {
            RlsUsuarioWeb wUsuario = new RlsUsuarioWeb();
            wUsuario.UsuarioSucursalSave(idUsuarioWeb, ArraySucursal);
        }
        public void UsuarioChangePassword(int idUsuario, string Password, string SaltHash)
        {
            RlsUsuarioWeb wUsuario = new RlsUsuarioWeb();
            wUsuario.ChangePassword(idUsuario, Password, SaltHash);
        }
        public DSUsuarioWeb UsuarioFilter(string Rut, string Nombre, string Paterno, string Materno)
        {
            return new RlsUsuarioWeb().Filter(Rut, Nombre, Paterno, Materno);
        }
        /// <summary>
        /// Here the company is identified by an int RutEmpresa, while GetUsuarioSucursal and
        /// GetSucursal take the company id as a string.
        /// </summary>
        public DSUsuarioByEmpresaAndTrabajador LoadUsuarioByEmpresaAndTrabajador(int RutEmpresa, string Usuario, Sistemas idSistema)
        {
            return new RlsUsuarioWeb().LoadUsuarioByEmpresaAndTrabajador(RutEmpresa, Usuario, (int)idSistema);
        }
        public DSUsuarioWeb LoadUsuarioByTrabajador(string Usuario)
        {
            return new RlsUsuarioWeb().LoadUsuarioByTrabajador(Usuario);
        }
        public DSSucursal GetUsuarioSucursal(string idEmpresa, int idUsuario, int idSistema)
        {
            return new RlsUsuarioWeb().LoadUsuarioSucursal(idEmpresa, idUsuario, idSistema);
        }
        public DSPermisosByUsuarioAndSistema GetPermisos(int idSistema, int idUsuario)
        {
            return new RlsPermisos().LoadPermisos(idSistema, idUsuario);
        }
        /// <summary>
        /// Same load as above, with an extra idSucursal argument passed to
        /// RlsPermisos.LoadPermisos.
        /// </summary>
        public DSPermisosByUsuarioAndSistema GetPermisos(int idSistema, int idUsuario, string idSucursal)
        {
            return new RlsPermisos().LoadPermisos(idSistema, idUsuario, idSucursal);
        }
        /// <summary>
        /// Companies, branches and the permission data set are all saved in one call through
        /// RlsUsuarioWeb, not through RlsPermisos, which is used only for reading.
        /// </summary>
        public void SavePermisos(int idUsuarioWeb, int idSistema, ArrayList ArrayEmpresa, ArrayList ArraySucursal, DSPermisos wPermisos)
        {
            RlsUsuarioWeb wUsuario = new RlsUsuarioWeb();

            wUsuario.UsuarioPermisosSave(idUsuarioWeb, idSistema, ArrayEmpresa, ArraySucursal, wPermisos);
        }
        public DSSucursal GetSucursal(String idEmpresa, Sistemas idSistema)
        {
            RlsSucursal rlsSucursal = new RlsSucursal();
            return rlsSucursal.LoadSucursalAll(idEmpresa, (int)idSistema);
        }
    }
}
