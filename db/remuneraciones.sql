-- Base de datos de remuneraciones de un año (rem<año>, PostgreSQL): tablas maestras y sus procedimientos.
-- Cada procedimiento almacenado es una funcion del mismo nombre; sus parametros se llaman como los
-- SqlParameter sin '@'. Las cifras de las liquidaciones las escribe la aplicacion de remuneraciones.

-- tinyint de SQL Server
create domain tinyint as smallint;

--region TABLAS
create table Empresa (
    IdNumero            varchar(3) not null,
    Mes                 smallint not null,
    RazonSocial         varchar(60) not null,
    Giro                varchar(60) not null default '',
    Direccion           varchar(60) not null default '',
    Numero              varchar(10) not null default '',
    Oficina             varchar(10) not null default '',
    Comuna              varchar(3) not null default '',
    Representante       varchar(60) not null default '',
    RutRepresentante    varchar(10) not null default '0',
    DVRepresentante     varchar(1) not null default '',
    TextoPieLiquidacion varchar(1000) not null default '',
    TextoCtaCorriente   varchar(1000) not null default '',
    FotoLogo            bytea not null default '',
    FotoFirma           bytea not null default '',
    Cerrado             boolean not null default false,
    AbiertoInternet     boolean not null default false,
    primary key (IdNumero, Mes)
);

create table Sucursal (
    idIdentity      serial unique,
    IdNumero        varchar(3) not null,
    Mes             smallint not null,
    idSucursal      varchar(3) not null,
    Nombre          varchar(30) not null,
    CodigoInternet  varchar(3),
    IdUser          varchar(10),
    primary key (IdNumero, Mes, idSucursal)
);

create table UnidadNegocio (
    idIdentity  serial unique,
    IdNumero    varchar(3) not null,
    IdUnidad    varchar(3) not null,
    Nombre      varchar(30) not null,
    IdUser      varchar(10),
    primary key (IdNumero, IdUnidad)
);

create table CentroCosto (
    idIdentity  serial unique,
    IdNumero    varchar(3) not null,
    idCentro    varchar(5) not null,
    Nombre      varchar(35) not null,
    IdUser      varchar(10),
    primary key (IdNumero, idCentro)
);

create table Cargos (
    IdNumero    varchar(3) not null,
    Mes         smallint not null,
    idCargo     varchar(3) not null,
    Nombre      varchar(30) not null,
    IdUser      varchar(10),
    primary key (IdNumero, Mes, idCargo)
);

create table Horarios (
    IdNumero    varchar(3) not null,
    Mes         smallint not null,
    idHorario   varchar(3) not null,
    Nombre      varchar(30) not null,
    primary key (IdNumero, Mes, idHorario)
);

create table Sindicatos (
    IdNumero        varchar(3) not null,
    Mes             smallint not null,
    idSindicatos    varchar(3) not null,
    Nombre          varchar(30) not null,
    primary key (IdNumero, Mes, idSindicatos)
);

create table Haber (
    IdNumero    varchar(3) not null,
    IdHaber     varchar(3) not null,
    Nombre      varchar(30) not null,
    primary key (IdNumero, IdHaber)
);

create table Ciudad (
    Cod_Ciudad  varchar(2) primary key,
    NomCiudad   varchar(30) not null
);

create table Comuna (
    Cod_Comuna  varchar(3) primary key,
    NomComuna   varchar(30) not null,
    Cod_Ciudad  varchar(2) not null
);

create table Pais (
    idPais  int primary key,
    Nombre  varchar(30) not null
);

create table Afp (
    Mes             smallint not null,
    idAfp           varchar(4) not null,
    Nombre          varchar(30) not null,
    Abreviado       varchar(10) not null,
    Dependiente     double precision not null default 0,
    Jubilado        double precision not null default 0,
    Independiente   double precision not null default 0,
    TipoPrevision   smallint not null default 0,
    Rut             int not null default 0,
    Dv              varchar(1) not null default '',
    CodigoInternet  varchar(3) not null default '',
    IdUser          varchar(10) not null default '',
    primary key (Mes, idAfp)
);

create table Isapre (
    Mes         smallint not null,
    IdIsapre    varchar(4) not null,
    Nombre      varchar(30) not null,
    primary key (Mes, IdIsapre)
);

create table InstitucionAPV (
    Mes             smallint not null,
    idInstitucion   varchar(4) not null,
    Nombre          varchar(30) not null,
    primary key (Mes, idInstitucion)
);

create table Banco (
    idBanco varchar(3) primary key,
    Nombre  varchar(30) not null
);

create table Trabajador (
    IdNumero            varchar(3) not null,
    Mes                 smallint not null,
    IdTrabajador        varchar(8) not null,
    idCargo             varchar(3),
    idPais              int,
    idSucursal          varchar(3),
    idAfp               varchar(4),
    IdAfpInp            varchar(4),
    IdIsapre            varchar(4),
    idHorario           varchar(3),
    idCentro            varchar(5),
    IdUnidad            varchar(3),
    idSindicatos        varchar(3),
    Nombre              varchar(30),
    Paterno             varchar(20),
    Materno             varchar(20),
    Rut                 int,
    Dv                  varchar(1),
    Direccion           varchar(50),
    Mail                varchar(100),
    IdComuna            varchar(3),
    EstadoCivil         tinyint,
    Nacionalidad        boolean,
    HoraEntrada         timestamp,
    HoraSalida          timestamp,
    TiempoColacion      timestamp,
    Telefono            varchar(30),
    AfpIndemnizacion    varchar(4),
    AportIndemnizacion  boolean,
    TipoSueldo          tinyint,
    TipoContrato        tinyint,
    CalculoSueldo       boolean,
    Profesion           varchar(40),
    Sexo                boolean,
    FecNaci             timestamp,
    FecIng              timestamp,
    FecReconoce         timestamp,
    FechaTermino        timestamp,
    ModoApv             smallint,
    MontoApv            double precision,
    ModoAhorro          smallint,
    MontoAhorro         double precision,
    Jubilado            boolean,
    ModoPactado         smallint,
    MontoPactado        double precision,
    ModoCotiAdicional   smallint,
    MontoCotAdicional   double precision,
    ModoLey18566        smallint,
    MontoLey18566       double precision,
    ModoSueldo          tinyint,
    MontoSueldo         double precision,
    SueldoBase          int,
    Colacion            int,
    Movilizacion        int,
    TipoGratificacion   smallint,
    MontoGratificacion  int,
    TramoCargas         tinyint,
    Cargas              smallint,
    CargasInvalides     smallint,
    CargasMaternales    boolean,
    CargasRetroactivas  smallint,
    MontoRetroactivas   int,
    Ley19404            boolean,
    SeguroCesantia      boolean,
    MovimientoAfp       smallint,
    MovimientoIsapre    smallint,
    ProporcionarIsapre  boolean,
    Fun                 varchar(10),
    ImpoLicencia        int,
    Error               tinyint,
    Activo              boolean,
    IdUser              varchar(10),
    Foto                bytea,
    IdCtaContable       varchar(7),
    Unidad              varchar(3),
    Centro              varchar(5),
    primary key (IdNumero, Mes, IdTrabajador)
);

create table TrabajadorCtaCte (
    IdNumero        varchar(3) not null,
    Mes             smallint not null,
    IdTrabajador    varchar(8) not null,
    idBanco         varchar(3) not null,
    CtaCte          varchar(20) not null,
    TipoPago        smallint not null,
    ValorPago       double precision not null,
    primary key (IdNumero, Mes, IdTrabajador, idBanco, CtaCte)
);

create table TrabajadorAPV (
    IdNumero        varchar(3) not null,
    Mes             smallint not null,
    IdTrabajador    varchar(8) not null,
    idInstitucion   varchar(4) not null,
    MontoCotizacion double precision not null,
    primary key (IdNumero, Mes, IdTrabajador, idInstitucion)
);
--endregion
