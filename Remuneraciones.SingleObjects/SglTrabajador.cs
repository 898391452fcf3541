/*
 * Carries one record as a plain mutable container. A single constructor takes every value at once
 * and copies each argument into the private field of the same name. The properties then read or
 * overwrite those fields one at a time. No property validates, converts or derives anything, so
 * any consistency between related values (ids and their texts, modes and amounts, dates) rests
 * with the code that builds or edits the object. Unlike the other record classes in this
 * namespace, it has no idIdentity field and has only one constructor.
 */
namespace Remuneraciones.SingleObjects {
    public class SglTrabajador {
        /// <summary>
        /// _idNumero, _mes and _idTrabajador come first here and in the constructor's parameters.
        /// SglCargos and SglSucursal also carry IdNumero and Mes, but nothing in this class links
        /// an instance to them.
        /// </summary>
        private string _idNumero;
        private short _mes;
        private string _idTrabajador;
        /// <summary>
        /// The id fields from _idCargo through _idSindicatos are strings, except _idPais, which is
        /// an int. Nothing checks them against the matching string ids in SglCargos (idCargo),
        /// SglSucursal (idSucursal), SglCosto (idCentro) or SglUniNegocio (IdUnidad).
        /// </summary>
        private string _idCargo;
        private int _idPais;
        private string _idSucursal;
        private string _idAfp;
        private string _idAfpInp;
        private string _idIsapre;
        private string _idHorario;
        private string _idCentro;
        private string _idUnidad;
        private string _idSindicatos;
        private string _nombre;
        private string _paterno;
        private string _materno;
        /// <summary>
        /// _rut is an int and _dv a separate string. Nothing checks _dv against _rut or recomputes
        /// it, so changing Rut through its setter leaves Dv as it was.
        /// </summary>
        private int _rut;
        private string _dv;
        private string _direccion;
        private string _mail;
        /// <summary>
        /// This is a string, whereas SglComuna.idComuna is an int, so matching the two needs a
        /// conversion, for example "5" to 5.
        /// </summary>
        private string _idComuna;
        /// <summary>
        /// _estadoCivil is a byte code (0 to 255), and _nacionalidad and _sexo are bools. This
        /// class doesn't define what any of these values stands for.
        /// </summary>
        private byte _estadoCivil;
        private bool _nacionalidad;
        /// <summary>
        /// These are full DateTime values, so the date part is stored along with the time.
        /// Comparing two of them compares dates too: for example, 08:00 on one day is earlier than
        /// 07:00 on the next day.
        /// </summary>
        private System.DateTime _horaEntrada;
        private System.DateTime _horaSalida;
        private System.DateTime _tiempoColacion;
        private string _telefono;
        private string _afpIndemnizacion;
        private bool _aportIndemnizacion;
        private byte _tipoSueldo;
        private byte _tipoContrato;
        private bool _calculoSueldo;
        private string _profesion;
        private bool _sexo;
        /// <summary>
        /// The four dates have no null state, so a caller without a value must still pass some
        /// DateTime; default(DateTime) is DateTime.MinValue. Nothing checks that _fecIng comes
        /// before _fechaTermino, or any other ordering.
        /// </summary>
        private System.DateTime _fecNaci;
        private System.DateTime _fecIng;
        private System.DateTime _fecReconoce;
        private System.DateTime _fechaTermino;
        /// <summary>
        /// Several amounts come as mode/amount pairs. _modoApv, _modoAhorro, _modoPactado,
        /// _modoCotiAdicional and _modoLey18566 are shorts stored beside double amounts, and
        /// _modoSueldo is a byte beside _montoSueldo. No code here reads a mode to interpret its
        /// amount.
        /// </summary>
        private short _modoApv;
        private double _montoApv;
        private short _modoAhorro;
        private double _montoAhorro;
        private bool _jubilado;
        private short _modoPactado;
        private double _montoPactado;
        private short _modoCotiAdicional;
        private double _montoCotAdicional;
        private short _modoLey18566;
        private double _montoLey18566;
        private byte _modoSueldo;
        private double _montoSueldo;
        /// <summary>
        /// _sueldoBase, _colacion, _movilizacion, _montoGratificacion, _montoRetroactivas and
        /// _impoLicencia are ints, while the Monto fields above are doubles. Mixing them, as in
        /// SueldoBase + MontoSueldo, yields a double. An int caps at 2,147,483,647, and summing
        /// several large ones in unchecked int arithmetic wraps to a negative value.
        /// </summary>
        private int _sueldoBase;
        private int _colacion;
        private int _movilizacion;
        private short _tipoGratificacion;
        private int _montoGratificacion;
        /// <summary>
        /// _tramoCargas is a byte, and _cargas, _cargasInvalides and _cargasRetroactivas are shorts
        /// (-32,768 to 32,767). A caller holding an int count must cast it, and an unchecked cast
        /// above 32,767 wraps; for example, (short)40000 is -25,536.
        /// </summary>
        private byte _tramoCargas;
        private short _cargas;
        private short _cargasInvalides;
        private bool _cargasMaternales;
        private short _cargasRetroactivas;
        private int _montoRetroactivas;
        private bool _ley19404;
        private bool _seguroCesantia;
        private short _movimientoAfp;
        private short _movimientoIsapre;
        private bool _proporcionarIsapre;
        private string _fun;
        private int _impoLicencia;
        /// <summary>
        /// This class never sets _error itself, so it only reflects what a caller passed in or
        /// assigned through Error.
        /// </summary>
        private byte _error;
        /// <summary>
        /// _activo is a plain flag; nothing here blocks reads or writes on an object whose Activo
        /// is false.
        /// </summary>
        private bool _activo;
        private string _idUser;
        /// <summary>
        /// _foto is typed object, so any value fits, including null. For a reference type, the
        /// field holds the same instance the caller passed, so a mutable object such as an array
        /// that is changed elsewhere shows the change through Foto.
        /// </summary>
        private object _foto;
        /// <summary>
        /// _unidad and _centro are stored separately from _idUnidad and _idCentro. Changing
        /// IdUnidad or idCentro leaves them untouched, so keeping an id and its text in step is the
        /// caller's job.
        /// </summary>
        private string _idCtaContable;
        private string _unidad;
        private string _centro;

        /// <summary>
        /// Arguments bind by position, and many neighbours share a type; the run idSucursal through
        /// idSindicatos, for example, is all strings. Swapping two adjacent strings still compiles
        /// and stores them in the wrong fields, which named arguments avoid. No argument is
        /// checked, so nulls and any numeric values are stored exactly as given.
        /// </summary>
        public SglTrabajador(string idNumero, short mes, string idTrabajador, string idCargo, int idPais, string idSucursal, string idAfp, string idAfpInp, string idIsapre, string idHorario, string idCentro, string idUnidad, string idSindicatos, string nombre, string paterno, string materno, int rut, string dv, string direccion, string mail, string idComuna, byte estadoCivil, bool nacionalidad, System.DateTime horaEntrada, System.DateTime horaSalida, System.DateTime tiempoColacion, string telefono, string afpIndemnizacion, bool aportIndemnizacion, byte tipoSueldo, byte tipoContrato, bool calculoSueldo, string profesion, bool sexo, System.DateTime fecNaci, System.DateTime fecIng, System.DateTime fecReconoce, System.DateTime fechaTermino, short modoApv, double montoApv, short modoAhorro, double montoAhorro, bool jubilado, short modoPactado, double montoPactado, short modoCotiAdicional, double montoCotAdicional, short modoLey18566, double montoLey18566, byte modoSueldo, double montoSueldo, int sueldoBase, int colacion, int movilizacion, short tipoGratificacion, int montoGratificacion, byte tramoCargas, short cargas, short cargasInvalides, bool cargasMaternales, short cargasRetroactivas, int montoRetroactivas, bool ley19404, bool seguroCesantia, short movimientoAfp, short movimientoIsapre, bool proporcionarIsapre, string fun, int impoLicencia, byte error, bool activo, string idUser, object foto, string idCtaContable, string unidad, string centro) {
            _idNumero = idNumero;
            _mes = mes;
            _idTrabajador = idTrabajador;
            _idCargo = idCargo;
            _idPais = idPais;
            _idSucursal = idSucursal;
            _idAfp = idAfp;
            _idAfpInp = idAfpInp;
            _idIsapre = idIsapre;
            _idHorario = idHorario;
            _idCentro = idCentro;
            _idUnidad = idUnidad;
            _idSindicatos = idSindicatos;
            _nombre = nombre;
            _paterno = paterno;
            _materno = materno;
            _rut = rut;
            _dv = dv;
            _direccion = direccion;
            _mail = mail;
            _idComuna = idComuna;
            _estadoCivil = estadoCivil;
            _nacionalidad = nacionalidad;
            _horaEntrada = horaEntrada;
            _horaSalida = horaSalida;
            _tiempoColacion = tiempoColacion;
            _telefono = telefono;
            _afpIndemnizacion = afpIndemnizacion;
            _aportIndemnizacion = aportIndemnizacion;
            _tipoSueldo = tipoSueldo;
            _tipoContrato = tipoContrato;
            _calculoSueldo = calculoSueldo;
            _profesion = profesion;
            _sexo = sexo;
            _fecNaci = fecNaci;
            _fecIng = fecIng;
            _fecReconoce = fecReconoce;
            _fechaTermino = fechaTermino;
            _modoApv = modoApv;
            _montoApv = montoApv;
            _modoAhorro = modoAhorro;
            _montoAhorro = montoAhorro;
            _jubilado = jubilado;
            _modoPactado = modoPactado;
            _montoPactado = montoPactado;
            _modoCotiAdicional = modoCotiAdicional;
            _montoCotAdicional = montoCotAdicional;
            _modoLey18566 = modoLey18566;
            _montoLey18566 = montoLey18566;
            _modoSueldo = modoSueldo;
            _montoSueldo = montoSueldo;
            _sueldoBase = sueldoBase;
            _colacion = colacion;
            _movilizacion = movilizacion;
            _tipoGratificacion = tipoGratificacion;
            _montoGratificacion = montoGratificacion;
            _tramoCargas = tramoCargas;
            _cargas = cargas;
            _cargasInvalides = cargasInvalides;
            _cargasMaternales = cargasMaternales;
            _cargasRetroactivas = cargasRetroactivas;
            _montoRetroactivas = montoRetroactivas;
            _ley19404 = ley19404;
            _seguroCesantia = seguroCesantia;
            _movimientoAfp = movimientoAfp;
            _movimientoIsapre = movimientoIsapre;
            _proporcionarIsapre = proporcionarIsapre;
            _fun = fun;
            _impoLicencia = impoLicencia;
            _error = error;
            _activo = activo;
            _idUser = idUser;
            _foto = foto;
            _idCtaContable = idCtaContable;
            _unidad = unidad;
            _centro = centro;
        }

        /// <summary>
        /// Each property reads or writes its field directly, with no validation or change
        /// notification. Casing differs between properties: idCargo, idPais, idSucursal, idAfp,
        /// idHorario, idCentro and idSindicatos start lowercase, while the rest start uppercase.
        /// Code that binds by name must use them exactly as written.
        /// </summary>
        public string IdNumero {
            get => _idNumero;
            set => _idNumero = value;
        }
        public short Mes {
            get => _mes;
            set => _mes = value;
        }
        public string IdTrabajador {
            get => _idTrabajador;
            set => _idTrabajador = value;
        }
        public string idCargo {
            get => _idCargo;
            set => _idCargo = value;
        }
        public int idPais {
            get => _idPais;
            set => _idPais = value;
        }
        public string idSucursal {
            get => _idSucursal;
            set => _idSucursal = value;
        }
        public string idAfp {
            get => _idAfp;
            set => _idAfp = value;
        }
        public string IdAfpInp {
            get => _idAfpInp;
            set => _idAfpInp = value;
        }
        public string IdIsapre {
            get => _idIsapre;
            set => _idIsapre = value;
        }
        public string idHorario {
            get => _idHorario;
            set => _idHorario = value;
        }
        public string idCentro {
            get => _idCentro;
            set => _idCentro = value;
        }
        public string IdUnidad {
            get => _idUnidad;
            set => _idUnidad = value;
        }
        public string idSindicatos {
            get => _idSindicatos;
            set => _idSindicatos = value;
        }
        public string Nombre {
            get => _nombre;
            set => _nombre = value;
        }
        public string Paterno {
            get => _paterno;
            set => _paterno = value;
        }
        public string Materno {
            get => _materno;
            set => _materno = value;
        }
        public int Rut {
            get => _rut;
            set => _rut = value;
        }
        public string Dv {
            get => _dv;
            set => _dv = value;
        }
        public string Direccion {
            get => _direccion;
            set => _direccion = value;
        }
        public string Mail {
            get => _mail;
            set => _mail = value;
        }
        public string IdComuna {
            get => _idComuna;
            set => _idComuna = value;
        }
        public byte EstadoCivil {
            get => _estadoCivil;
            set => _estadoCivil = value;
        }
        public bool Nacionalidad {
            get => _nacionalidad;
            set => _nacionalidad = value;
        }
        /// <summary>
        /// Nothing derives a duration from HoraEntrada and HoraSalida. Subtracting them gives a
        /// TimeSpan that also includes any difference in their date parts.
        /// </summary>
        public System.DateTime HoraEntrada {
            get => _horaEntrada;
            set => _horaEntrada = value;
        }
        public System.DateTime HoraSalida {
            get => _horaSalida;
            set => _horaSalida = value;
        }
        public System.DateTime TiempoColacion {
            get => _tiempoColacion;
            set => _tiempoColacion = value;
        }
        public string Telefono {
            get => _telefono;
            set => _telefono = value;
        }
        public string AfpIndemnizacion {
            get => _afpIndemnizacion;
            set => _afpIndemnizacion = value;
        }
        public bool AportIndemnizacion {
            get => _aportIndemnizacion;
            set => _aportIndemnizacion = value;
        }
        public byte TipoSueldo {
            get => _tipoSueldo;
            set => _tipoSueldo = value;
        }
        public byte TipoContrato {
            get => _tipoContrato;
            set => _tipoContrato = value;
        }
        public bool CalculoSueldo {
            get => _calculoSueldo;
            set => _calculoSueldo = value;
        }
        public string Profesion {
            get => _profesion;
            set => _profesion = value;
        }
        public bool Sexo {
            get => _sexo;
            set => _sexo = value;
        }
        public System.DateTime FecNaci {
            get => _fecNaci;
            set => _fecNaci = value;
        }
        public System.DateTime FecIng {
            get => _fecIng;
            set => _fecIng = value;
        }
        public System.DateTime FecReconoce {
            get => _fecReconoce;
            set => _fecReconoce = value;
        }
        public System.DateTime FechaTermino {
            get => _fechaTermino;
            set => _fechaTermino = value;
        }
        /// <summary>
        /// Like the other Modo/Monto properties below, ModoApv and MontoApv are set independently,
        /// so a caller changing a mode must set the matching amount itself.
        /// </summary>
        public short ModoApv {
            get => _modoApv;
            set => _modoApv = value;
        }
        public double MontoApv {
            get => _montoApv;
            set => _montoApv = value;
        }
        public short ModoAhorro {
            get => _modoAhorro;
            set => _modoAhorro = value;
        }
        public double MontoAhorro {
            get => _montoAhorro;
            set => _montoAhorro = value;
        }
        public bool Jubilado {
            get => _jubilado;
            set => _jubilado = value;
        }
        public short ModoPactado {
            get => _modoPactado;
            set => _modoPactado = value;
        }
        public double MontoPactado {
            get => _montoPactado;
            set => _montoPactado = value;
        }
        public short ModoCotiAdicional {
            get => _modoCotiAdicional;
            set => _modoCotiAdicional = value;
        }
        public double MontoCotAdicional {
            get => _montoCotAdicional;
            set => _montoCotAdicional = value;
        }
        public short ModoLey18566 {
            get => _modoLey18566;
            set => _modoLey18566 = value;
        }
        public double MontoLey18566 {
            get => _montoLey18566;
            set => _montoLey18566 = value;
        }
        /// <summary>
        /// ModoSueldo is a byte, unlike the short Modo properties, so assigning a short value here
        /// needs an explicit cast.
        /// </summary>
        public byte ModoSueldo {
            get => _modoSueldo;
            set => _modoSueldo = value;
        }
        public double MontoSueldo {
            get => _montoSueldo;
            set => _montoSueldo = value;
        }
        public int SueldoBase {
            get => _sueldoBase;
            set => _sueldoBase = value;
        }
        public int Colacion {
            get => _colacion;
            set => _colacion = value;
        }
        public int Movilizacion {
            get => _movilizacion;
            set => _movilizacion = value;
        }
        public short TipoGratificacion {
            get => _tipoGratificacion;
            set => _tipoGratificacion = value;
        }
        public int MontoGratificacion {
            get => _montoGratificacion;
            set => _montoGratificacion = value;
        }
        public byte TramoCargas {
            get => _tramoCargas;
            set => _tramoCargas = value;
        }
        public short Cargas {
            get => _cargas;
            set => _cargas = value;
        }
        public short CargasInvalides {
            get => _cargasInvalides;
            set => _cargasInvalides = value;
        }
        public bool CargasMaternales {
            get => _cargasMaternales;
            set => _cargasMaternales = value;
        }
        public short CargasRetroactivas {
            get => _cargasRetroactivas;
            set => _cargasRetroactivas = value;
        }
        public int MontoRetroactivas {
            get => _montoRetroactivas;
            set => _montoRetroactivas = value;
        }
        public bool Ley19404 {
            get => _ley19404;
            set => _ley19404 = value;
        }
        public bool SeguroCesantia {
            get => _seguroCesantia;
            set => _seguroCesantia = value;
        }
        public short MovimientoAfp {
            get => _movimientoAfp;
            set => _movimientoAfp = value;
        }
        public short MovimientoIsapre {
            get => _movimientoIsapre;
            set => _movimientoIsapre = value;
        }
        public bool ProporcionarIsapre {
            get => _proporcionarIsapre;
            set => _proporcionarIsapre = value;
        }
        public string Fun {
            get => _fun;
            set => _fun = value;
        }
        public int ImpoLicencia {
            get => _impoLicencia;
            set => _impoLicencia = value;
        }
        public byte Error {
            get => _error;
            set => _error = value;
        }
        public bool Activo {
            get => _activo;
            set => _activo = value;
        }
        public string IdUser {
            get => _idUser;
            set => _idUser = value;
        }
        /// <summary>
        /// Returns the stored object as-is. Callers must cast it back to the type that was stored,
        /// and casting to a different type throws InvalidCastException.
        /// </summary>
        public object Foto {
            get => _foto;
            set => _foto = value;
        }
        public string IdCtaContable {
            get => _idCtaContable;
            set => _idCtaContable = value;
        }
        public string Unidad {
            get => _unidad;
            set => _unidad = value;
        }
        public string Centro {
            get => _centro;
            set => _centro = value;
        }
    }
}
