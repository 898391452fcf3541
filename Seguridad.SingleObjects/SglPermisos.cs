/*
 * Holds one permission row as a mutable object: its id, a system id, two flag/id pairs (isMenu
 * with idMenuObjeto, isGrupo with idUsuarioGrupo) and an active flag. The constructors copy their
 * arguments into the fields, and the properties return or replace those values unchanged.
 */
namespace Seguridad.SingleObjects
{
    public class SglPermisos
    {
        #region Variables de la clase
        private int _idPermiso;
        private int _idSistema;
        /// <summary>
        /// The class does not tie either flag to its paired id. Any combination, such as isMenu
        /// true with idMenuObjeto 0, is stored as given.
        /// </summary>
        private bool _isMenu;
        private int _idMenuObjeto;
        private bool _isGrupo;
        private int _idUsuarioGrupo;
        private bool _active;
        #endregion

        #region Constructores de la clase
        public SglPermisos(int idPermiso, int idSistema, bool isMenu,
            int idMenuObjeto, bool isGrupo, int idUsuarioGrupo, bool active)
        {
            this._idPermiso = idPermiso;
            this._idSistema = idSistema;
            this._isMenu = isMenu;
            this._idMenuObjeto = idMenuObjeto;
            this._isGrupo = isGrupo;
            this._idUsuarioGrupo = idUsuarioGrupo;
            this._active = active;
        }

        /// <summary>
        /// Omits idPermiso, leaving it at 0; the other six values, including active, must still be
        /// supplied.
        /// </summary>
        public SglPermisos(int idSistema, bool isMenu,
            int idMenuObjeto, bool isGrupo, int idUsuarioGrupo, bool active)
        {
            this._idSistema = idSistema;
            this._isMenu = isMenu;
            this._idMenuObjeto = idMenuObjeto;
            this._isGrupo = isGrupo;
            this._idUsuarioGrupo = idUsuarioGrupo;
            this._active = active;
        }
        #endregion

        #region Propiedades de la Clase
        public int idPermiso
        {
            get { return this._idPermiso; }
            set { this._idPermiso = value; }
        }

        public int idSistema
        {
            get { return this._idSistema; }
            set { this._idSistema = value; }
        }

        public bool isMenu
        {
            get { return this._isMenu; }
            set { this._isMenu = value; }
        }

        public int idMenuObjeto
        {
            get { return this._idMenuObjeto; }
            set { this._idMenuObjeto = value; }
        }

        public bool isGrupo
        {
            get { return this._isGrupo; }
            set { this._isGrupo = value; }
        }

        public int idUsuarioGrupo
        {
            get { return this._idUsuarioGrupo; }
            set { this._idUsuarioGrupo = value; }
        }

        /// <summary>
        /// Returns whatever the constructor or a later set stored; nothing in this class changes it
        /// on its own.
        /// </summary>
        public bool Active
        {
            get { return this._active; }
            set { this._active = value; }
        }
        #endregion
    }
}
