/*
 * Holds one audit entry as a plain mutable record: a system id, a user id, a timestamp, a record
 * id and three strings, plus the entry's own id. Callers build it through one of two constructors.
 * They then read or overwrite any value through the matching property, since no setter checks or
 * converts what it receives.
 */
using System;

namespace Seguridad.SingleObjects
{
    public class SglAuditoria
    {
        #region Variables de la clase
        /// <summary>
        /// Stays at the int default of 0 when the seven-argument constructor is used, so a zero
        /// here can mean the id has not been assigned yet.
        /// </summary>
        private int _idAuditoria;
        private int _idSistema;
        private int _idUsuario;
        private DateTime _fecha;
        private int _idRegistro;
        private string _descripcion;
        private string _accion;
        private string _codigoRegistro;
        #endregion

        #region Constructor de la clase
        public SglAuditoria(int idAuditoria, int idSistema, int idUsuario, DateTime fecha,
            int idRegistro, string descripcion, string accion, string codigoRegistro)
        {
            this._idAuditoria = idAuditoria;
            this._idSistema = idSistema;
            this._idUsuario = idUsuario;
            this._fecha = fecha;
            this._idRegistro = idRegistro;
            this._descripcion = descripcion;
            this._accion = accion;
            this._codigoRegistro = codigoRegistro;
        }

        /// <summary>
        /// Same as the first constructor but without idAuditoria; for example, new SglAuditoria(1,
        /// 5, DateTime.Now, 42, d, a, c) has idAuditoria 0 until that property is set.
        /// </summary>
        public SglAuditoria(int idSistema, int idUsuario, DateTime fecha,
            int idRegistro, string descripcion, string accion, string codigoRegistro)
        {
            this._idSistema = idSistema;
            this._idUsuario = idUsuario;
            this._fecha = fecha;
            this._idRegistro = idRegistro;
            this._descripcion = descripcion;
            this._accion = accion;
            this._codigoRegistro = codigoRegistro;
        }
        #endregion

        #region Propiedades de la Clase
        public int idAuditoria
        {
            get { return _idAuditoria; }
            set { _idAuditoria = value; }
        }

        public int idSistema
        {
            get { return _idSistema; }
            set { _idSistema = value; }
        }

        public int idUsuario
        {
            get { return _idUsuario; }
            set { _idUsuario = value; }
        }

        /// <summary>
        /// Both constructors require a DateTime, so this holds exactly what the caller passed; no
        /// time zone or kind conversion is applied.
        /// </summary>
        public DateTime Fecha
        {
            get { return _fecha; }
            set { _fecha = value; }
        }

        public int idRegistro
        {
            get { return _idRegistro; }
            set { _idRegistro = value; }
        }

        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }

        public string Accion
        {
            get { return _accion; }
            set { _accion = value; }
        }

        public string CodigoRegistro
        {
            get { return _codigoRegistro; }
            set { _codigoRegistro = value; }
        }
        #endregion
    }
}
