/*
 * Holds six values (an int identity, four strings and a short) in private fields, filled by one of
 * two constructors. Each get/set property reads or replaces one field directly, with no checks.
 * The class keeps no shared state and calls nothing else.
 */
namespace Remuneraciones.SingleObjects {
    public class SglCargos {
        private int _idIdentity;
        private string _idNumero;
        private short _mes;
        private string _idCargo;
        private string _nombre;
        private string _idUser;

        public SglCargos(int idIdentity, string idNumero, short mes, string idCargo, string nombre, string idUser) {
            _idIdentity = idIdentity;
            _idNumero = idNumero;
            _mes = mes;
            _idCargo = idCargo;
            _nombre = nombre;
            _idUser = idUser;
        }
        /// <summary>
        /// Works like the first constructor but takes no idIdentity, so _idIdentity keeps the int
        /// default of 0 until the idIdentity setter changes it. A caller can't tell from the object
        /// whether 0 was passed in or simply left unset.
        /// </summary>
        public SglCargos(string idNumero, short mes, string idCargo, string nombre, string idUser) {
            _idNumero = idNumero;
            _mes = mes;
            _idCargo = idCargo;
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
        public short Mes {
            get => _mes;
            set => _mes = value;
        }
        public string idCargo {
            get => _idCargo;
            set => _idCargo = value;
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
