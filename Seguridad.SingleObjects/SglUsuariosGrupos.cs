/*
 * Represents one link between a user id and a group id as a mutable object. It also carries its
 * own idUsuariosGrupos value and has properties that pass values through unchanged.
 */
namespace Seguridad.SingleObjects
{
    public class SglUsuariosGrupos
    {
        #region Variables de la clase
        private int _idUsuariosGrupos;
        private int _idUsuario;
        private int _idGrupos;
        #endregion

        #region Constructor de la clase
        public SglUsuariosGrupos(int idUsuariosGrupos, int idUsuario, int idGrupos)
        {
            this._idUsuariosGrupos = idUsuariosGrupos;
            this._idUsuario = idUsuario;
            this._idGrupos = idGrupos;
        }

        /// <summary>
        /// Omits the link's own id, which stays 0. Nothing here checks that idUsuario or idGrupos
        /// refer to existing rows, or that the pair is unique.
        /// </summary>
        public SglUsuariosGrupos(int idUsuario, int idGrupos)
        {
            this._idUsuario = idUsuario;
            this._idGrupos = idGrupos;
        }
        #endregion

        #region Propiedades de la Clase
        public int idUsuariosGrupos
        {
            get { return this._idUsuariosGrupos; }
            set { this._idUsuariosGrupos = value; }
        }

        public int idUsuario
        {
            get { return this._idUsuario; }
            set { this._idUsuario = value; }
        }

        public int idGrupos
        {
            get { return this._idGrupos; }
            set { this._idGrupos = value; }
        }
        #endregion
    }
}
