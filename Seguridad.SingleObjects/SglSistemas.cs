/*
 * Carries one system record as a mutable object with an id, a name and a linkHome string. Its
 * properties store and return these values unchanged.
 */
namespace Seguridad.SingleObjects
{
    public class SglSistemas
    {
        #region Variables de la clase
        private int _idSistema;
        private string _nombre;
        private string _linkHome;
        #endregion

        #region Constructor de la clase
        public SglSistemas(int idSistema, string nombre, string linkHome)
        {
            this._idSistema = idSistema;
            this._nombre = nombre;
            this._linkHome = linkHome;
        }

        /// <summary>
        /// Without an id argument, idSistema keeps its default of 0, so callers set it later
        /// through the property; linkHome is kept as given, with no format check.
        /// </summary>
        public SglSistemas(string nombre, string linkHome)
        {
            this._nombre = nombre;
            this._linkHome = linkHome;
        }
        #endregion

        #region Propiedades de la clase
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

        public string LinkHome
        {
            get { return this._linkHome; }
            set { this._linkHome = value; }
        }
        #endregion
    }
}
