/*
 * Holds one user record as a mutable object: an id, a name, a contrasena string, a description, an
 * isCajero flag, a saltHash string and an isPlantaContrata flag. Four constructors cover each
 * combination of with or without the id and with or without isPlantaContrata. Each copies its
 * arguments straight into the fields, and the properties read or replace them without checks.
 */
namespace Seguridad.SingleObjects
{
    public class SglUsuarios
    {
        #region Variables de la Clase
        private int _idUsuario;
        private string _nombre;
        /// <summary>
        /// Contrasena and SaltHash are plain strings kept exactly as passed; nothing in this class
        /// hashes, compares or clears them.
        /// </summary>
        private string _contrasena;
        private string _descripcion;
        private bool _isCajero;
        private string _saltHash;
        /// <summary>
        /// Only the constructors that take isPlantaContrata set this field; the other two leave it
        /// at the bool default of false.
        /// </summary>
        private bool _isPlantaContrata;
        #endregion

        #region Constructor de la Clase
        /// <summary>
        /// Sets idUsuario but not isPlantaContrata, which stays false.
        /// </summary>
        public SglUsuarios(int idUsuario, string nombre,
            string contrasena, string descripcion, bool isCajero, string saltHash)
        {
            this._idUsuario = idUsuario;
            this._nombre = nombre;
            this._contrasena = contrasena;
            this._descripcion = descripcion;
            this._isCajero = isCajero;
            this._saltHash = saltHash;
        }

        public SglUsuarios(int idUsuario, string nombre, string contrasena,
            string descripcion, bool isCajero, string saltHash, bool isPlantaContrata)
        {
            this._idUsuario = idUsuario;
            this._nombre = nombre;
            this._contrasena = contrasena;
            this._descripcion = descripcion;
            this._isCajero = isCajero;
            this._saltHash = saltHash;
            this._isPlantaContrata = isPlantaContrata;
        }

        /// <summary>
        /// Leaves idUsuario at 0 and IsPlantaContrata at false; for example, new SglUsuarios(n, c,
        /// d, true, s) gives IsCajero true and IsPlantaContrata false.
        /// </summary>
        public SglUsuarios(string nombre,
            string contrasena, string descripcion, bool isCajero, string saltHash)
        {
            this._nombre = nombre;
            this._contrasena = contrasena;
            this._descripcion = descripcion;
            this._isCajero = isCajero;
            this._saltHash = saltHash;
        }
        /// <summary>
        /// Same as the previous form but also sets isPlantaContrata; idUsuario still stays 0 until
        /// the property is assigned.
        /// </summary>
        public SglUsuarios(string nombre, string contrasena, string descripcion, bool isCajero,
            string saltHash, bool isPlantaContrata)
        {
            this._nombre = nombre;
            this._contrasena = contrasena;
            this._descripcion = descripcion;
            this._isCajero = isCajero;
            this._saltHash = saltHash;
            this._isPlantaContrata = isPlantaContrata;
        }
        #endregion

        #region Propiedades de la Clase
        public int idUsuario
        {
            get { return this._idUsuario; }
            set { this._idUsuario = value; }
        }

        public string Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; }
        }

        public string Contrasena
        {
            get { return this._contrasena; }
            set { this._contrasena = value; }
        }

        public string Descripcion
        {
            get { return this._descripcion; }
            set { this._descripcion = value; }
        }

        public bool IsCajero
        {
            get { return this._isCajero; }
            set { this._isCajero = value; }
        }

        public string SaltHash
        {
            get { return this._saltHash; }
            set { this._saltHash = value; }
        }

        public bool IsPlantaContrata
        {
            get { return this._isPlantaContrata; }
            set { this._isPlantaContrata = value; }
        }
        #endregion
    }
}
