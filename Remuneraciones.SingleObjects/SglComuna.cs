/*
 * Holds two int ids and a name, set through either constructor and exposed as read/write
 * properties with no checks.
 */
namespace Remuneraciones.SingleObjects {
    public class SglComuna {
        private int _idComuna;
        private int _idCiudad;
        private string _nombre;

        public SglComuna(int idComuna, int idCiudad, string nombre) {
            _idComuna = idComuna;
            _idCiudad = idCiudad;
            _nombre = nombre;
        }
        /// <summary>
        /// Leaves _idComuna at 0, so an object built here reports idComuna as 0 until the setter
        /// assigns it.
        /// </summary>
        public SglComuna(int idCiudad, string nombre) {
            _idCiudad = idCiudad;
            _nombre = nombre;
        }

        public int idComuna {
            get => _idComuna;
            set => _idComuna = value;
        }
        public int idCiudad {
            get => _idCiudad;
            set => _idCiudad = value;
        }
        public string Nombre {
            get => _nombre;
            set => _nombre = value;
        }
    }
}
