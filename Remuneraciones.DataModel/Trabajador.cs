/*
 * Gathers everything the data layer names for Trabajador: the stored procedures for select, save,
 * delete, browse and lookups, and one struct per column carrying its field name, display name and
 * length. Each column struct holds only const members, so it needs no instance. Its values are
 * copied into any assembly that reads them at compile time, which means every consumer must be
 * rebuilt after a value changes. Several columns repeat keys that other Schema structs also
 * define, such as idCargo, idCentro, idHorario, idSindicatos, idSucursal and IdUnidad, with the
 * same lengths, but no code links the copies.
 */
namespace Remuneraciones.DataModel{
	public partial class Schema{

		/// <summary>
		/// Apart from the procedure names, every member is a nested struct whose FieldName and
		/// DisplayName hold the same string. Length is a plain int that these structs neither
		/// describe nor enforce.
		/// </summary>
		public struct Trabajador
		{
			public const string SP_SELECT_ALL		= "uSp_TrabajadorSelectAll";
			/// <summary>
			/// SP_SELECT_BY_PK and SP_SELECT_BY_CODIGO hold the same procedure name, so either
			/// constant runs the same lookup. Giving one a new value splits them apart.
			/// </summary>
			public const string SP_SELECT_BY_PK		= "uSp_FindTrabajador";
			public const string SP_SELECT_BY_CODIGO	= "uSp_FindTrabajador";
			/// <summary>
			/// Insert and update share uSp_TrabajadorSave. Nothing in the procedure name can tell a
			/// new row from an existing one.
			/// </summary>
			public const string SP_INSERT			= "uSp_TrabajadorSave";
			public const string SP_UPDATE			= "uSp_TrabajadorSave";
			public const string SP_DELETE			= "uSp_TrabajadorDelete";
			/// <summary>
			/// Browse and both RUT lookups use the wSp_ prefix, while the other procedures here use
			/// uSp_. The prefix is part of the name, so editing it points the constant at a
			/// different procedure.
			/// </summary>
			public const string SP_SELECT_BROWSE	= "wSp_BrowseTrabajador";
			public const string SP_SELECT_CTA_CTE	= "uSp_BrowseTrabajadorCtaCte";
			public const string SP_SELECT_APV		= "uSp_BrowseAPVTrabajador";
			public const string SP_SELECT_BY_RUT	= "wSp_FindTrabajadorByRut";
			public const string SP_SELECT_BY_RUT_DS= "wSp_FindTrabajadorByRutDS";


			/// <summary>
			/// IdTrabajador has Length 8, twice the Length 4 of Rut below.
			/// </summary>
			public struct IdTrabajador
			{
				public const string FieldName = "IdTrabajador";
				public const string DisplayName = "IdTrabajador";
				public const int	Length = 8;
			}

			public struct Nombre
			{
				public const string FieldName = "Nombre";
				public const string DisplayName = "Nombre";
				public const int	Length = 30;
			}

			public struct Paterno
			{
				public const string FieldName = "Paterno";
				public const string DisplayName = "Paterno";
				public const int	Length = 20;
			}

			public struct Materno
			{
				public const string FieldName = "Materno";
				public const string DisplayName = "Materno";
				public const int	Length = 20;
			}

			/// <summary>
			/// Rut has Length 4, and the Dv struct that follows has Length 1.
			/// </summary>
			public struct Rut
			{
				public const string FieldName = "Rut";
				public const string DisplayName = "Rut";
				public const int	Length = 4;
			}

			public struct Dv
			{
				public const string FieldName = "Dv";
				public const string DisplayName = "Dv";
				public const int	Length = 1;
			}

			public struct Sexo
			{
				public const string FieldName = "Sexo";
				public const string DisplayName = "Sexo";
				public const int	Length = 1;
			}

			public struct Fun
			{
				public const string FieldName = "Fun";
				public const string DisplayName = "Fun";
				public const int	Length = 10;
			}

			public struct EstadoCivil
			{
				public const string FieldName = "EstadoCivil";
				public const string DisplayName = "EstadoCivil";
				public const int	Length = 1;
			}

			/// <summary>
			/// FecNaci, FecIng, FecReconoce and FechaTermino all use Length 8, as do HoraEntrada,
			/// HoraSalida and TiempoColacion further down.
			/// </summary>
			public struct FecNaci
			{
				public const string FieldName = "FecNaci";
				public const string DisplayName = "FecNaci";
				public const int	Length = 8;
			}

			public struct FecIng
			{
				public const string FieldName = "FecIng";
				public const string DisplayName = "FecIng";
				public const int	Length = 8;
			}

			public struct Direccion
			{
				public const string FieldName = "Direccion";
				public const string DisplayName = "Direccion";
				public const int	Length = 50;
			}

			/// <summary>
			/// idPais has Length 4 here. The Pais struct defines only its lookup procedure, so
			/// there is no other column constant to keep in step with.
			/// </summary>
			public struct idPais
			{
				public const string FieldName = "idPais";
				public const string DisplayName = "idPais";
				public const int	Length = 4;
			}

			/// <summary>
			/// IdComuna has Length 3. The Comuna struct has no column structs, so this is the only
			/// length recorded for that key.
			/// </summary>
			public struct IdComuna
			{
				public const string FieldName = "IdComuna";
				public const string DisplayName = "IdComuna";
				public const int	Length = 3;
			}

			/// <summary>
			/// TramoCargas and CargasMaternales have Length 1, while Cargas, CargasInvalides and
			/// CargasRetroactivas have Length 2.
			/// </summary>
			public struct TramoCargas
			{
				public const string FieldName = "TramoCargas";
				public const string DisplayName = "TramoCargas";
				public const int	Length = 1;
			}

			public struct Cargas
			{
				public const string FieldName = "Cargas";
				public const string DisplayName = "Cargas";
				public const int	Length = 2;
			}

			public struct CargasMaternales
			{
				public const string FieldName = "CargasMaternales";
				public const string DisplayName = "CargasMaternales";
				public const int	Length = 1;
			}

			public struct CargasInvalides
			{
				public const string FieldName = "CargasInvalides";
				public const string DisplayName = "CargasInvalides";
				public const int	Length = 2;
			}

			public struct CargasRetroactivas
			{
				public const string FieldName = "CargasRetroactivas";
				public const string DisplayName = "CargasRetroactivas";
				public const int	Length = 2;
			}

			/// <summary>
			/// MontoRetroactivas has Length 4, half the 8 given to the Monto columns that follow a
			/// Modo column.
			/// </summary>
			public struct MontoRetroactivas
			{
				public const string FieldName = "MontoRetroactivas";
				public const string DisplayName = "MontoRetroactivas";
				public const int	Length = 4;
			}

			public struct Telefono
			{
				public const string FieldName = "Telefono";
				public const string DisplayName = "Telefono";
				public const int	Length = 30;
			}

			public struct Profesion
			{
				public const string FieldName = "Profesion";
				public const string DisplayName = "Profesion";
				public const int	Length = 40;
			}

			public struct Nacionalidad
			{
				public const string FieldName = "Nacionalidad";
				public const string DisplayName = "Nacionalidad";
				public const int	Length = 1;
			}

			public struct FecReconoce
			{
				public const string FieldName = "FecReconoce";
				public const string DisplayName = "FecReconoce";
				public const int	Length = 8;
			}

			public struct TipoContrato
			{
				public const string FieldName = "TipoContrato";
				public const string DisplayName = "TipoContrato";
				public const int	Length = 1;
			}

			public struct FechaTermino
			{
				public const string FieldName = "FechaTermino";
				public const string DisplayName = "FechaTermino";
				public const int	Length = 8;
			}

			public struct SeguroCesantia
			{
				public const string FieldName = "SeguroCesantia";
				public const string DisplayName = "SeguroCesantia";
				public const int	Length = 1;
			}

			/// <summary>
			/// idAfp, IdAfpInp and AfpIndemnizacion each have Length 4. The Afp struct holds no
			/// column constants to match them against.
			/// </summary>
			public struct idAfp
			{
				public const string FieldName = "idAfp";
				public const string DisplayName = "idAfp";
				public const int	Length = 4;
			}

			public struct IdAfpInp
			{
				public const string FieldName = "IdAfpInp";
				public const string DisplayName = "IdAfpInp";
				public const int	Length = 4;
			}

			/// <summary>
			/// MovimientoAfp and MovimientoIsapre share Length 2.
			/// </summary>
			public struct MovimientoAfp
			{
				public const string FieldName = "MovimientoAfp";
				public const string DisplayName = "MovimientoAfp";
				public const int	Length = 2;
			}

			/// <summary>
			/// IdIsapre has Length 4, like the Afp keys. The Isapre struct likewise defines only
			/// its lookup procedure.
			/// </summary>
			public struct IdIsapre
			{
				public const string FieldName = "IdIsapre";
				public const string DisplayName = "IdIsapre";
				public const int	Length = 4;
			}

			public struct MovimientoIsapre
			{
				public const string FieldName = "MovimientoIsapre";
				public const string DisplayName = "MovimientoIsapre";
				public const int	Length = 2;
			}

			public struct ProporcionarIsapre
			{
				public const string FieldName = "ProporcionarIsapre";
				public const string DisplayName = "ProporcionarIsapre";
				public const int	Length = 1;
			}

			public struct AfpIndemnizacion
			{
				public const string FieldName = "AfpIndemnizacion";
				public const string DisplayName = "AfpIndemnizacion";
				public const int	Length = 4;
			}

			/// <summary>
			/// TipoGratificacion has Length 2, and MontoGratificacion has Length 4, unlike the 8 of
			/// the Monto columns from MontoSueldo on.
			/// </summary>
			public struct TipoGratificacion
			{
				public const string FieldName = "TipoGratificacion";
				public const string DisplayName = "TipoGratificacion";
				public const int	Length = 2;
			}

			public struct MontoGratificacion
			{
				public const string FieldName = "MontoGratificacion";
				public const string DisplayName = "MontoGratificacion";
				public const int	Length = 4;
			}

			/// <summary>
			/// idCentro and Centro both have Length 5, matching Costo.idCentro. The three are
			/// separate constants, so a change to one leaves the other two as they were.
			/// </summary>
			public struct idCentro
			{
				public const string FieldName = "idCentro";
				public const string DisplayName = "idCentro";
				public const int	Length = 5;
			}

			public struct Centro
			{
				public const string FieldName = "Centro";
				public const string DisplayName = "Centro";
				public const int	Length = 5;
			}

			/// <summary>
			/// idCargo has Length 3, as in Cargos.idCargo.
			/// </summary>
			public struct idCargo
			{
				public const string FieldName = "idCargo";
				public const string DisplayName = "idCargo";
				public const int	Length = 3;
			}

			/// <summary>
			/// TipoSueldo and ModoSueldo have Length 1, and SueldoBase has Length 4. MontoSueldo is
			/// the first of the Length 8 amounts.
			/// </summary>
			public struct TipoSueldo
			{
				public const string FieldName = "TipoSueldo";
				public const string DisplayName = "TipoSueldo";
				public const int	Length = 1;
			}

			public struct ModoSueldo
			{
				public const string FieldName = "ModoSueldo";
				public const string DisplayName = "ModoSueldo";
				public const int	Length = 1;
			}

			public struct SueldoBase
			{
				public const string FieldName = "SueldoBase";
				public const string DisplayName = "SueldoBase";
				public const int	Length = 4;
			}

			public struct MontoSueldo
			{
				public const string FieldName = "MontoSueldo";
				public const string DisplayName = "MontoSueldo";
				public const int	Length = 8;
			}

			/// <summary>
			/// Each Modo column from ModoAhorro to ModoCotiAdicional has Length 2 and is followed
			/// by its Monto column at Length 8. For example, ModoApv is 2 and MontoApv is 8.
			/// </summary>
			public struct ModoAhorro
			{
				public const string FieldName = "ModoAhorro";
				public const string DisplayName = "ModoAhorro";
				public const int	Length = 2;
			}

			public struct MontoAhorro
			{
				public const string FieldName = "MontoAhorro";
				public const string DisplayName = "MontoAhorro";
				public const int	Length = 8;
			}

			public struct ModoPactado
			{
				public const string FieldName = "ModoPactado";
				public const string DisplayName = "ModoPactado";
				public const int	Length = 2;
			}

			public struct MontoPactado
			{
				public const string FieldName = "MontoPactado";
				public const string DisplayName = "MontoPactado";
				public const int	Length = 8;
			}

			public struct ModoLey18566
			{
				public const string FieldName = "ModoLey18566";
				public const string DisplayName = "ModoLey18566";
				public const int	Length = 2;
			}

			public struct MontoLey18566
			{
				public const string FieldName = "MontoLey18566";
				public const string DisplayName = "MontoLey18566";
				public const int	Length = 8;
			}

			public struct ModoApv
			{
				public const string FieldName = "ModoApv";
				public const string DisplayName = "ModoApv";
				public const int	Length = 2;
			}

			public struct MontoApv
			{
				public const string FieldName = "MontoApv";
				public const string DisplayName = "MontoApv";
				public const int	Length = 8;
			}

			public struct ModoCotiAdicional
			{
				public const string FieldName = "ModoCotiAdicional";
				public const string DisplayName = "ModoCotiAdicional";
				public const int	Length = 2;
			}

			public struct MontoCotAdicional
			{
				public const string FieldName = "MontoCotAdicional";
				public const string DisplayName = "MontoCotAdicional";
				public const int	Length = 8;
			}

			/// <summary>
			/// IdCtaContable is the only column with Length 7.
			/// </summary>
			public struct IdCtaContable
			{
				public const string FieldName = "IdCtaContable";
				public const string DisplayName = "IdCtaContable";
				public const int	Length = 7;
			}

			/// <summary>
			/// AportIndemnizacion has Length 1.
			/// </summary>
			public struct AportIndemnizacion
			{
				public const string FieldName = "AportIndemnizacion";
				public const string DisplayName = "AportIndemnizacion";
				public const int	Length = 1;
			}

			/// <summary>
			/// idHorario has Length 3, as in Horarios.idHorario.
			/// </summary>
			public struct idHorario
			{
				public const string FieldName = "idHorario";
				public const string DisplayName = "idHorario";
				public const int	Length = 3;
			}

			public struct HoraEntrada
			{
				public const string FieldName = "HoraEntrada";
				public const string DisplayName = "HoraEntrada";
				public const int	Length = 8;
			}

			public struct HoraSalida
			{
				public const string FieldName = "HoraSalida";
				public const string DisplayName = "HoraSalida";
				public const int	Length = 8;
			}

			public struct TiempoColacion
			{
				public const string FieldName = "TiempoColacion";
				public const string DisplayName = "TiempoColacion";
				public const int	Length = 8;
			}

			/// <summary>
			/// ImpoLicencia, Colacion and Movilizacion share Length 4.
			/// </summary>
			public struct ImpoLicencia
			{
				public const string FieldName = "ImpoLicencia";
				public const string DisplayName = "ImpoLicencia";
				public const int	Length = 4;
			}

			public struct Colacion
			{
				public const string FieldName = "Colacion";
				public const string DisplayName = "Colacion";
				public const int	Length = 4;
			}

			public struct Movilizacion
			{
				public const string FieldName = "Movilizacion";
				public const string DisplayName = "Movilizacion";
				public const int	Length = 4;
			}

			/// <summary>
			/// Mail, at Length 100, is the longest column here. Direccion follows at 50 and
			/// Profesion at 40.
			/// </summary>
			public struct Mail
			{
				public const string FieldName = "Mail";
				public const string DisplayName = "Mail";
				public const int	Length = 100;
			}

			/// <summary>
			/// Foto has Length 16, a value no other column uses.
			/// </summary>
			public struct Foto
			{
				public const string FieldName = "Foto";
				public const string DisplayName = "Foto";
				public const int	Length = 16;
			}
		
			/// <summary>
			/// Activo, Jubilado, Error, CalculoSueldo and Ley19404 all share Length 1.
			/// </summary>
			public struct Activo
			{
				public const string FieldName = "Activo";
				public const string DisplayName = "Activo";
				public const int	Length = 1;
			}

			public struct Jubilado
			{
				public const string FieldName = "Jubilado";
				public const string DisplayName = "Jubilado";
				public const int	Length = 1;
			}

			public struct Error
			{
				public const string FieldName = "Error";
				public const string DisplayName = "Error";
				public const int	Length = 1;
			}

			public struct CalculoSueldo
			{
				public const string FieldName = "CalculoSueldo";
				public const string DisplayName = "CalculoSueldo";
				public const int	Length = 1;
			}

			/// <summary>
			/// idSindicatos has Length 3, as in Sindicatos.idSindicatos.
			/// </summary>
			public struct idSindicatos
			{
				public const string FieldName = "idSindicatos";
				public const string DisplayName = "idSindicatos";
				public const int	Length = 3;
			}

			public struct Ley19404
			{
				public const string FieldName = "Ley19404";
				public const string DisplayName = "Ley19404";
				public const int	Length = 1;
			}

			/// <summary>
			/// idSucursal has Length 3, as in Sucursal.idSucursal.
			/// </summary>
			public struct idSucursal
			{
				public const string FieldName = "idSucursal";
				public const string DisplayName = "idSucursal";
				public const int	Length = 3;
			}

			/// <summary>
			/// IdNumero has Length 3 in every struct that defines it. Horarios and Sindicatos spell
			/// it idNumero, with that lowercase FieldName, and also use Length 3.
			/// </summary>
			public struct IdNumero
			{
				public const string FieldName = "IdNumero";
				public const string DisplayName = "IdNumero";
				public const int	Length = 3;
			}

			/// <summary>
			/// Mes has Length 2, matching Cargos and Sucursal but not the Length 1 of Horarios and
			/// Sindicatos.
			/// </summary>
			public struct Mes
			{
				public const string FieldName = "Mes";
				public const string DisplayName = "Mes";
				public const int	Length = 2;
			}

			/// <summary>
			/// Unidad and IdUnidad both have Length 3, the same as UniNegocio.IdUnidad.
			/// </summary>
			public struct Unidad
			{
				public const string FieldName = "Unidad";
				public const string DisplayName = "Unidad";
				public const int	Length = 3;
			}

			public struct IdUnidad
			{
				public const string FieldName = "IdUnidad";
				public const string DisplayName = "IdUnidad";
				public const int	Length = 3;
			}

			/// <summary>
			/// IdUser has Length 10 here and in Cargos, Costo, Sucursal and UniNegocio.
			/// </summary>
			public struct IdUser
			{
				public const string FieldName = "IdUser";
				public const string DisplayName = "IdUser";
				public const int	Length = 10;
			}

		}//public struct Trabajador

	}//public partial class Schema
}
