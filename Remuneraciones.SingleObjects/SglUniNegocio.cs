/*
 * Holds an int identity and four strings, filled by one of two constructors and exposed through
 * get/set properties that store values unchecked. Nothing here checks IdUnidad against
 * SglTrabajador.IdUnidad or any other record.
 */
namespace Remuneraciones.SingleObjects {
    public class SglUniNegocio {
        private int _idIdentity;
        private string _idNumero;
        private string _idUnidad;
        private string _nombre;
        private string _idUser;

        public SglUniNegocio(int idIdentity, string idNumero, string idUnidad, string nombre, string idUser) {
            _idIdentity = idIdentity;
            _idNumero = idNumero;
            _idUnidad = idUnidad;
            _nombre = nombre;
            _idUser = idUser;
        }
        /// <summary>
        /// Takes no idIdentity, so _idIdentity stays at the int default of 0. For example, new
        /// SglUniNegocio("x", "u", "n", "p").idIdentity returns 0 until the setter assigns it.
        /// </summary>
        public SglUniNegocio(string idNumero, string idUnidad, string nombre, string idUser) {
            _idNumero = idNumero;
            _idUnidad = idUnidad;
            _nombre = nombre;
            _idUser = idUser;
        }

        public int idIdentity {
            get => _idIdentity;
            set => _idIdentity = value;
        }
        public string IdNumero {
            get => _idNumero;
            set => _idNumero = value;
        }
        public string IdUnidad {
            get => _idUnidad;
            set => _idUnidad = value;
        }
        public string Nombre {
            get => _nombre;
            set => _nombre = value;
        }
        public string IdUser {
            get => _idUser;
            set => _idUser = value;
        }
    }
}
