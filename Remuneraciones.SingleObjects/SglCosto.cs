/*
 * Holds an int identity and four strings, filled by one of two constructors and read or replaced
 * through plain get/set properties with no validation. Unlike SglCargos and SglSucursal, it has no
 * Mes field. Nothing here checks idCentro against any other record.
 */
namespace Remuneraciones.SingleObjects {
    public class SglCosto {
        private int _idIdentity;
        private string _idNumero;
        private string _idCentro;
        private string _nombre;
        private string _idUser;

        public SglCosto(int idIdentity, string idNumero, string idCentro, string nombre, string idUser) {
            _idIdentity = idIdentity;
            _idNumero = idNumero;
            _idCentro = idCentro;
            _nombre = nombre;
            _idUser = idUser;
        }
        /// <summary>
        /// Omits idIdentity, so _idIdentity stays at the int default of 0. For example, new
        /// SglCosto("x", "c", "n", "u").idIdentity returns 0 until it is assigned.
        /// </summary>
        public SglCosto(string idNumero, string idCentro, string nombre, string idUser) {
            _idNumero = idNumero;
            _idCentro = idCentro;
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
        public string idCentro {
            get => _idCentro;
            set => _idCentro = value;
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
