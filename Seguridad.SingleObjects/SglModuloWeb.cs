/*
 * Holds one web module record as plain mutable data: its own id, the id of its system, a link, a
 * display name, a level number, the id of a previous level, and two enablement flags. Values come
 * in through one of two constructors and are read or replaced through matching get/set properties,
 * none of which checks or transforms anything.
 */
namespace Seguridad.SingleObjects{
    public class SglModuloWeb
    {
        private int _idModuloWeb;
        private int _idSistema;
        private string _link;
        private string _nombreDisplay;
        private int _nivel;
        private int _idNivelAnterior;
        private bool _enableInAdmin;
        private bool _enableInUser;

        public SglModuloWeb(int idModuloWeb, int idSistema, string link, string nombreDisplay, int nivel,
            int idNivelAnterior, bool enableInAdmin, bool enableInUser)
        {
            this._idModuloWeb = idModuloWeb;
            this._idSistema = idSistema;
            this._link = link;
            this._nombreDisplay = nombreDisplay;
            this._nivel = nivel;
            this._idNivelAnterior = idNivelAnterior;
            this._enableInAdmin = enableInAdmin;
            this._enableInUser = enableInUser;
        }

        /// <summary>
        /// Takes no module id, so _idModuloWeb keeps the int default of 0 until the idModuloWeb
        /// setter assigns a value; code that needs the id must set it afterwards.
        /// </summary>
        public SglModuloWeb(int idSistema, string link, string nombreDisplay, int nivel,
            int idNivelAnterior, bool enableInAdmin, bool enableInUser)
        {
            this._idSistema = idSistema;
            this._link = link;
            this._nombreDisplay = nombreDisplay;
            this._nivel = nivel;
            this._idNivelAnterior = idNivelAnterior;
            this._enableInAdmin = enableInAdmin;
            this._enableInUser = enableInUser;
        }


        /// <summary>
        /// The setter lets the id be filled in after building the object with the seven-argument
        /// constructor.
        /// </summary>
        public int idModuloWeb
        {
            get { return _idModuloWeb; }
            set { _idModuloWeb = value; }
        }

        public int idSistema
        {
            get { return _idSistema; }
            set { _idSistema = value; }
        }

        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }

        public string NombreDisplay
        {
            get { return _nombreDisplay; }
            set { _nombreDisplay = value; }
        }

        public int Nivel
        {
            get { return _nivel; }
            set { _nivel = value; }
        }

        /// <summary>
        /// No check ties this value to Nivel or to any existing module id; any int is stored as
        /// passed.
        /// </summary>
        public int idNivelAnterior
        {
            get { return _idNivelAnterior; }
            set { _idNivelAnterior = value; }
        }

        /// <summary>
        /// The two flags are independent: both, one or neither may be true.
        /// </summary>
        public bool EnableInAdmin
        {
            get { return _enableInAdmin; }
            set { _enableInAdmin = value; }
        }

        public bool EnableInUser
        {
            get { return _enableInUser; }
            set { _enableInUser = value; }
        }
    }
}
