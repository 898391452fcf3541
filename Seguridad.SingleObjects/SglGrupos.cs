/*
 * Carries one group row as a mutable object: its id, an organization id and a name, each exposed
 * through a get/set property with no checks.
 */
namespace Seguridad.SingleObjects
{
    public class SglGrupos
    {
        #region Variables de la clase
        private int _idGrupo;
        private int _idOrganizacion;
        private string _nombre;
        #endregion

        #region Constructer de la clase
        public SglGrupos(int idGrupo, int idOrganizacion, string nombre)
        {
            this._idGrupo = idGrupo;
            this._idOrganizacion = idOrganizacion;
            this._nombre = nombre;
        }

        /// <summary>
        /// Omits idGrupo, which then stays 0 until the idGrupo property is assigned; nombre is
        /// stored as passed, so it may be null.
        /// </summary>
        public SglGrupos(int idOrganizacion, string nombre)
        {
            this._idOrganizacion = idOrganizacion;
            this._nombre = nombre;
        }
        #endregion

        #region Propiedades de la clase
        public int idGrupo
        {
            get { return this._idGrupo; }
            set { this._idGrupo = value; }
        }

        public int idOrganizacion
        {
            get { return this._idOrganizacion; }
            set { this._idOrganizacion = value; }
        }

        public string Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; }
        }
        #endregion
    }
}
