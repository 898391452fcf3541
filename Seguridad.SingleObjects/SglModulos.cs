/*
 * Represents one module as a mutable object with its id, the system id it carries and a name, all
 * read and written through properties with no checks.
 */
namespace Seguridad.SingleObjects
{
    public class SglModulos
    {
        #region Variables de la clase
        private int _idModulo;
        private int _idSistema;
        /// <summary>
        /// Stored exactly as given, including null or empty.
        /// </summary>
        private string _nombre;
        #endregion

        #region Constructor de la clase
        public SglModulos(int idModulo, int idSistema, string nombre)
        {
            this._idModulo = idModulo;
            this._idSistema = idSistema;
            this._nombre = nombre;
        }

        /// <summary>
        /// Leaves idModulo at 0; callers that need the id must set the idModulo property
        /// afterwards.
        /// </summary>
        public SglModulos(int idSistema, string nombre)
        {
            this._idSistema = idSistema;
            this._nombre = nombre;
        }
        #endregion

        #region Propiedades de la clase
        public int idModulo
        {
            get { return this._idModulo; }
            set { this._idModulo = value; }
        }

        public int idSistema
        {
            get { return this._idSistema; }
            set { this._idSistema = value; }
        }

        public string Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; }
        }
        #endregion
    }
}
