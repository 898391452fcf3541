/*
 * Stores one menu entry as a mutable object: its id, a link, a display name, a level number, an
 * idNivelAnterior value and a system id. Values go in through either constructor and come back out
 * unchanged through the properties, whose setters do no validation.
 */
namespace Seguridad.SingleObjects
{
    public class SglMenus
    {
        #region Variables de la clase
        private int _idMenu;
        private string _link;
        private string _nombre;
        /// <summary>
        /// Nivel and idNivelAnterior are plain ints with no range check and no consistency check
        /// between them; any pairing the caller passes is kept.
        /// </summary>
        private int _nivel;
        private int _idNivelAnterior;
        private int _idSistema;
        #endregion

        #region Constructor de la clase
        public SglMenus(int idMenu, string link, string nombre,
            int nivel, int idNivelAnterior, int idSistema)
        {
            this._idMenu = idMenu;
            this._link = link;
            this._nombre = nombre;
            this._nivel = nivel;
            this._idNivelAnterior = idNivelAnterior;
            this._idSistema = idSistema;
        }

        /// <summary>
        /// Five-argument form without idMenu, so the id field keeps its default of 0; for example,
        /// new SglMenus(l, n, 2, 7, 1) has idMenu 0, Nivel 2 and idNivelAnterior 7.
        /// </summary>
        public SglMenus(string link, string nombre,
            int nivel, int idNivelAnterior, int idSistema)
        {
            this._link = link;
            this._nombre = nombre;
            this._nivel = nivel;
            this._idNivelAnterior = idNivelAnterior;
            this._idSistema = idSistema;
        }
        #endregion

        #region Propiedades de la clase
        public int idMenu
        {
            get { return this._idMenu; }
            set { this._idMenu = value; }
        }

        public string Link
        {
            get { return this._link; }
            set { this._link = value; }
        }

        public string Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; }
        }

        public int Nivel
        {
            get { return this._nivel; }
            set { this._nivel = value; }
        }

        public int idNivelAnterior
        {
            get { return this._idNivelAnterior; }
            set { this._idNivelAnterior = value; }
        }

        public int idSistema
        {
            get { return this._idSistema; }
            set { this._idSistema = value; }
        }
        #endregion
    }
}
