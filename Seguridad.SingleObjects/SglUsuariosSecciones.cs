/*
 * Pairs a user id with a section id in a mutable object that also carries its own IdUsuarioSeccion
 * value. Its properties start with a capital I, unlike the id properties of the other records.
 */
namespace Seguridad.SingleObjects
{
    public class SglUsuariosSecciones
    {
        #region Variables de la clase
        private int _idUsuarioSeccion;
        private int _idUsuario;
        private int _idSeccion;
        #endregion

        #region Constructor de la clase
        public SglUsuariosSecciones(int idUsuarioSeccion, int idUsuario, int idSeccion)
        {
            this._idUsuarioSeccion = idUsuarioSeccion;
            this._idUsuario = idUsuario;
            this._idSeccion = idSeccion;
        }

        /// <summary>
        /// This two-argument form leaves IdUsuarioSeccion at 0 until it is set; the two ids are
        /// stored as passed, with no check.
        /// </summary>
        public SglUsuariosSecciones(int idUsuario, int idSeccion)
        {
            this._idUsuario = idUsuario;
            this._idSeccion = idSeccion;
        }
        #endregion

        #region Propiedades de la Clase
        public int IdUsuarioSeccion
        {
            get { return this._idUsuarioSeccion; }
            set { this._idUsuarioSeccion = value; }
        }

        public int IdUsuario
        {
            get { return this._idUsuario; }
            set { this._idUsuario = value; }
        }

        public int IdSeccion
        {
            get { return this._idSeccion; }
            set { this._idSeccion = value; }
        }
        #endregion
    }
}
