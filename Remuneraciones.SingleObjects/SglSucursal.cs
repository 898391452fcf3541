/*
 * Holds an int identity, a short Mes and five strings, one of them CodigoInternet, in mutable
 * fields filled by either constructor. Every property is a direct get/set with no validation or
 * derived value, so related fields never update one another.
 */
namespace Remuneraciones.SingleObjects {
    public class SglSucursal {
        private int _idIdentity;
        private string _idNumero;
        private short _mes;
        private string _idSucursal;
        private string _nombre;
        private string _codigoInternet;
        private string _idUser;

        public SglSucursal(int idIdentity, string idNumero, short mes, string idSucursal, string nombre, string codigoInternet, string idUser) {
            _idIdentity = idIdentity;
            _idNumero = idNumero;
            _mes = mes;
            _idSucursal = idSucursal;
            _nombre = nombre;
            _codigoInternet = codigoInternet;
            _idUser = idUser;
        }
        /// <summary>
        /// Omits idIdentity, so _idIdentity keeps the int default of 0. The other six values are
        /// stored exactly as passed, including nulls.
        /// </summary>
        public SglSucursal(string idNumero, short mes, string idSucursal, string nombre, string codigoInternet, string idUser) {
            _idNumero = idNumero;
            _mes = mes;
            _idSucursal = idSucursal;
            _nombre = nombre;
            _codigoInternet = codigoInternet;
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
        public short Mes {
            get => _mes;
            set => _mes = value;
        }
        public string idSucursal {
            get => _idSucursal;
            set => _idSucursal = value;
        }
        public string Nombre {
            get => _nombre;
            set => _nombre = value;
        }
        /// <summary>
        /// The setter stores CodigoInternet as given, with no format or length check.
        /// </summary>
        public string CodigoInternet {
            get => _codigoInternet;
            set => _codigoInternet = value;
        }
        public string IdUser {
            get => _idUser;
            set => _idUser = value;
        }
    }
}
