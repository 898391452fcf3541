/*
 * Represents one object entry as a mutable record of its id, the module id it carries and a name,
 * with properties that read and write the fields without checks.
 */
namespace Seguridad.SingleObjects
{
    public class SglObjetos
    {
        #region Variables de la clase
        private int _idObjeto;
        private int _idModulo;
        private string _nombre;
        #endregion

        #region Constructor de la clase
        public SglObjetos(int idObjeto, int idModulo, string nombre)
        {
            this._idObjeto = idObjeto;
            this._idModulo = idModulo;
            this._nombre = nombre;
        }

        /// <summary>
        /// This two-argument form skips idObjeto, which stays 0 until the idObjeto property is set;
        /// nombre is kept as passed, even if null.
        /// </summary>
        public SglObjetos(int idModulo, string nombre)
        {
            this._idModulo = idModulo;
            this._nombre = nombre;
        }
        #endregion

        #region Propiedades de la clase
        public int idObjeto
        {
            get { return this._idObjeto; }
            set { this._idObjeto = value; }
        }

        public int idModulo
        {
            get { return this._idModulo; }
            set { this._idModulo = value; }
        }

        public string Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; }
        }
        #endregion
    }
}
