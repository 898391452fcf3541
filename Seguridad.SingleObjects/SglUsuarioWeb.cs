/*
 * Carries one web user record: an id, rut and dV, three name parts, mail, a numeric user type, an
 * enabled flag, a flag for changing the password at start, and two credential strings. Three
 * constructors fill different subsets of these fields. The full one sets everything. One leaves
 * out the credentials, which become null. The third leaves out the id, which stays at 0. Every
 * property is a plain get/set over its field with no validation, so any later change made through
 * a setter replaces what a constructor stored.
 */
namespace Seguridad.SingleObjects
{
    public class SglUsuarioWeb
    {
        private int _idUsuarioWeb;
        private string _rut;
        private string _dV;
        private string _nombre;
        private string _paterno;
        private string _materno;
        private string _mail;
        private int _tipoUsuario;
        private bool _habilitada;
        private bool _cambiarPasswordInicio;
        /// <summary>
        /// Null when the object comes from the ten-argument constructor, so code reading Contrasena
        /// must handle null.
        /// </summary>
        private string _contrasena;
        /// <summary>
        /// Paired with _contrasena and filled in by the same constructors; it is null in exactly
        /// the same cases.
        /// </summary>
        private string _saltHash;

        public SglUsuarioWeb(int idUsuarioWeb, string rut, string dV, string nombre, string paterno,
            string materno, string mail, int tipoUsuario, bool habilitada, bool cambiarPasswordInicio,
            string contrasena, string saltHash)
        {
            this._idUsuarioWeb = idUsuarioWeb;
            this._rut = rut;
            this._dV = dV;
            this._nombre = nombre;
            this._paterno = paterno;
            this._materno = materno;
            this._mail = mail;
            this._tipoUsuario = tipoUsuario;
            this._habilitada = habilitada;
            this._cambiarPasswordInicio = cambiarPasswordInicio;
            this._contrasena = contrasena;
            this._saltHash = saltHash;
        }

        /// <summary>
        /// Builds a user without credentials. The two explicit null assignments match the field
        /// default, so the object holds no password or salt data unless the setters supply it
        /// later.
        /// </summary>
        public SglUsuarioWeb(int idUsuarioWeb, string rut, string dV, string nombre, string paterno,
            string materno, string mail, int tipoUsuario, bool habilitada, bool cambiarPasswordInicio)
        {
            this._idUsuarioWeb = idUsuarioWeb;
            this._rut = rut;
            this._dV = dV;
            this._nombre = nombre;
            this._paterno = paterno;
            this._materno = materno;
            this._mail = mail;
            this._tipoUsuario = tipoUsuario;
            this._habilitada = habilitada;
            this._cambiarPasswordInicio = cambiarPasswordInicio;
            this._contrasena = null;
            this._saltHash = null;
        }

        /// <summary>
        /// Takes no user id, leaving _idUsuarioWeb at 0 until the idUsuarioWeb setter runs. The
        /// credential strings are stored exactly as passed, null included.
        /// </summary>
        public SglUsuarioWeb(string rut, string dV, string nombre, string paterno,
            string materno, string mail, int tipoUsuario, bool habilitada, bool cambiarPasswordInicio,
            string contrasena, string saltHash)
        {
            this._rut = rut;
            this._dV = dV;
            this._nombre = nombre;
            this._paterno = paterno;
            this._materno = materno;
            this._mail = mail;
            this._tipoUsuario = tipoUsuario;
            this._habilitada = habilitada;
            this._cambiarPasswordInicio = cambiarPasswordInicio;
            this._contrasena = contrasena;
            this._saltHash = saltHash;
        }
        public int idUsuarioWeb
        {
            get { return _idUsuarioWeb; }
            set { _idUsuarioWeb = value; }
        }

        public string Rut
        {
            get { return _rut; }
            set { _rut = value; }
        }

        /// <summary>
        /// DV is kept as a separate string from Rut. It is neither computed from Rut nor checked
        /// against it here.
        /// </summary>
        public string DV
        {
            get { return _dV; }
            set { _dV = value; }
        }

        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        public string Paterno
        {
            get { return _paterno; }
            set { _paterno = value; }
        }

        public string Materno
        {
            get { return _materno; }
            set { _materno = value; }
        }

        public string Mail
        {
            get { return _mail; }
            set { _mail = value; }
        }

        /// <summary>
        /// Any int is accepted. This class gives no meaning to particular values.
        /// </summary>
        public int TipoUsuario
        {
            get { return _tipoUsuario; }
            set { _tipoUsuario = value; }
        }

        public bool Habilitada
        {
            get { return _habilitada; }
            set { _habilitada = value; }
        }

        public bool CambiarPasswordInicio
        {
            get { return _cambiarPasswordInicio; }
            set { _cambiarPasswordInicio = value; }
        }

        /// <summary>
        /// Returns the stored string unchanged, in whatever form the caller supplied it.
        /// </summary>
        public string Contrasena
        {
            get { return _contrasena; }
            set { _contrasena = value; }
        }

        public string SaltHash
        {
            get { return _saltHash; }
            set { _saltHash = value; }
        }
    }
}
