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

--region EMPRESA
create function uSp_FindEmpresa(idNumero varchar, Mes int)
    returns table ("RazonSocial" varchar, "Giro" varchar, "Direccion" varchar, "Numero" varchar, "Oficina" varchar,
                   "Comuna" varchar, "Representante" varchar, "RutRepresentante" varchar, "DVRepresentante" varchar,
                   "TextoPieLiquidacion" varchar, "TextoCtaCorriente" varchar, "FotoLogo" bytea, "FotoFirma" bytea,
                   "Cerrado" boolean, "isAbiertoInternet" boolean) language sql as $$
    select RazonSocial, Giro, Direccion, Numero, Oficina, Comuna, Representante, RutRepresentante, DVRepresentante,
           TextoPieLiquidacion, TextoCtaCorriente, FotoLogo, FotoFirma, Cerrado, AbiertoInternet
    from Empresa where IdNumero = $1 and Mes = $2 $$;

create function wSp_MesInternet(idNumero varchar) returns table ("Mes" smallint) language sql as $$
    select Mes from Empresa where IdNumero = $1 and AbiertoInternet order by Mes desc limit 1 $$;
--endregion

--region SUCURSAL, UNIDAD DE NEGOCIO, CENTRO DE COSTO, CARGOS
create function uSp_SucursalSelectAll()
    returns table ("IdNumero" varchar, "Mes" smallint, "idSucursal" varchar, "Nombre" varchar, "CodigoInternet" varchar,
                   "IdUser" varchar) language sql as $$
    select IdNumero, Mes, idSucursal, Nombre, CodigoInternet, IdUser from Sucursal order by IdNumero, Mes, idSucursal $$;

create function uSp_SucursalSelectByPK(idIdentity int)
    returns table ("IdNumero" varchar, "Mes" smallint, "idSucursal" varchar, "Nombre" varchar, "CodigoInternet" varchar,
                   "IdUser" varchar) language sql as $$
    select IdNumero, Mes, idSucursal, Nombre, CodigoInternet, IdUser from Sucursal where idIdentity = $1 $$;

create function uSp_BrowseSucursal(OrderBy int, idNumero varchar, Mes int)
    returns table ("IdNumero" varchar, "Mes" smallint, "idSucursal" varchar, "Nombre" varchar, "CodigoInternet" varchar,
                   "IdUser" varchar) language sql as $$
    select IdNumero, Mes, idSucursal, Nombre, CodigoInternet, IdUser from Sucursal
    where IdNumero = $2 and Mes = $3 order by idSucursal $$;

create function uSp_UniNegocioSelectAll()
    returns table ("IdNumero" varchar, "IdUnidad" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, IdUnidad, Nombre, IdUser from UnidadNegocio order by IdNumero, IdUnidad $$;

create function uSp_FindUnidadNegocio(idUnidad varchar, idNumero varchar)
    returns table ("IdNumero" varchar, "IdUnidad" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, IdUnidad, Nombre, IdUser from UnidadNegocio where IdUnidad = $1 and IdNumero = $2 $$;

create function uSp_BrowseUnidadNegocio(OrderBy int, idNumero varchar)
    returns table ("IdNumero" varchar, "IdUnidad" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, IdUnidad, Nombre, IdUser from UnidadNegocio where IdNumero = $2 order by IdUnidad $$;

create function uSp_CostoSelectAll()
    returns table ("IdNumero" varchar, "idCentro" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, idCentro, Nombre, IdUser from CentroCosto order by IdNumero, idCentro $$;

create function uSp_CostoSelectByPK(idIdentity int)
    returns table ("IdNumero" varchar, "idCentro" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, idCentro, Nombre, IdUser from CentroCosto where idIdentity = $1 $$;

create function uSp_BrowseCosto(OrderBy int, idNumero varchar)
    returns table ("IdNumero" varchar, "idCentro" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, idCentro, Nombre, IdUser from CentroCosto where IdNumero = $2 order by idCentro $$;

create function uSp_CargosSelectAll()
    returns table ("IdNumero" varchar, "Mes" smallint, "idCargo" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, Mes, idCargo, Nombre, IdUser from Cargos order by IdNumero, Mes, idCargo $$;

create function uSp_FindCargos(idNumero varchar, idCargo varchar, Mes int)
    returns table ("IdNumero" varchar, "Mes" smallint, "idCargo" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, Mes, idCargo, Nombre, IdUser from Cargos where IdNumero = $1 and idCargo = $2 and Mes = $3 $$;

create function uSp_BrowseCargos(OrderBy int, idNumero varchar, Mes int)
    returns table ("IdNumero" varchar, "Mes" smallint, "idCargo" varchar, "Nombre" varchar, "IdUser" varchar) language sql as $$
    select IdNumero, Mes, idCargo, Nombre, IdUser from Cargos where IdNumero = $2 and Mes = $3 order by idCargo $$;
--endregion

--region TABLAS GENERALES
create function uSp_FindHorarios(idHorario varchar, idNumero varchar, Mes int)
    returns table ("idHorario" varchar, "Nombre" varchar) language sql as $$
    select idHorario, Nombre from Horarios where idHorario = $1 and IdNumero = $2 and Mes = $3 $$;

create function uSp_FindSindicatos(idSindicatos varchar, idNumero varchar, Mes int)
    returns table ("idSindicatos" varchar, "Nombre" varchar) language sql as $$
    select idSindicatos, Nombre from Sindicatos where idSindicatos = $1 and IdNumero = $2 and Mes = $3 $$;

create function uSp_BrowseHaberAnual(idNumero varchar)
    returns table ("IdHaber" varchar, "HaberCompleto" varchar) language sql as $$
    select IdHaber, (IdHaber || ' ' || Nombre)::varchar from Haber where IdNumero = $1 order by IdHaber $$;

create function uSp_FindCiudad(Cod_Ciudad varchar)
    returns table ("Cod_Ciudad" varchar, "NomCiudad" varchar) language sql as $$
    select Cod_Ciudad, NomCiudad from Ciudad where Cod_Ciudad = $1 $$;

create function uSp_FindComuna(Cod_Comuna varchar)
    returns table ("Cod_Comuna" varchar, "NomComuna" varchar, "Cod_Ciudad" varchar) language sql as $$
    select Cod_Comuna, NomComuna, Cod_Ciudad from Comuna where Cod_Comuna = $1 $$;

-- el codigo llega en el parametro Mes
create function uSp_FindPais(Mes int)
    returns table ("idPais" int, "Nombre" varchar) language sql as $$
    select idPais, Nombre from Pais where idPais = $1 $$;

create function uSp_FindAfp(Mes int, idAfp varchar)
    returns table ("Mes" smallint, "idAfp" varchar, "Nombre" varchar, "Abreviado" varchar, "Dependiente" double precision,
                   "Jubilado" double precision, "Independiente" double precision, "TipoPrevision" smallint, "Rut" int,
                   "Dv" varchar, "CodigoInternet" varchar, "IdUser" varchar) language sql as $$
    select Mes, idAfp, Nombre, Abreviado, Dependiente, Jubilado, Independiente, TipoPrevision, Rut, Dv, CodigoInternet, IdUser
    from Afp where Mes = $1 and idAfp = $2 $$;

create function uSp_FindIsapre(Mes int, idIsapre varchar)
    returns table ("IdIsapre" varchar, "Nombre" varchar) language sql as $$
    select IdIsapre, Nombre from Isapre where Mes = $1 and IdIsapre = $2 $$;

create function uSp_FindApv(idInstitucion varchar, Mes int)
    returns table ("idInstitucion" varchar, "Nombre" varchar) language sql as $$
    select idInstitucion, Nombre from InstitucionAPV where idInstitucion = $1 and Mes = $2 $$;
--endregion

--region TRABAJADOR
create view TrabajadorDatos as select
    IdNumero as "IdNumero",
    Mes as "Mes",
    IdTrabajador as "IdTrabajador",
    idCargo as "idCargo",
    idPais as "idPais",
    idSucursal as "idSucursal",
    idAfp as "idAfp",
    IdAfpInp as "IdAfpInp",
    IdIsapre as "IdIsapre",
    idHorario as "idHorario",
    idCentro as "idCentro",
    IdUnidad as "IdUnidad",
    idSindicatos as "idSindicatos",
    Nombre as "Nombre",
    Paterno as "Paterno",
    Materno as "Materno",
    Rut as "Rut",
    Dv as "Dv",
    Direccion as "Direccion",
    Mail as "Mail",
    IdComuna as "IdComuna",
    EstadoCivil as "EstadoCivil",
    Nacionalidad as "Nacionalidad",
    HoraEntrada as "HoraEntrada",
    HoraSalida as "HoraSalida",
    TiempoColacion as "TiempoColacion",
    Telefono as "Telefono",
    AfpIndemnizacion as "AfpIndemnizacion",
    AportIndemnizacion as "AportIndemnizacion",
    TipoSueldo as "TipoSueldo",
    TipoContrato as "TipoContrato",
    CalculoSueldo as "CalculoSueldo",
    Profesion as "Profesion",
    Sexo as "Sexo",
    FecNaci as "FecNaci",
    FecIng as "FecIng",
    FecReconoce as "FecReconoce",
    FechaTermino as "FechaTermino",
    ModoApv as "ModoApv",
    MontoApv as "MontoApv",
    ModoAhorro as "ModoAhorro",
    MontoAhorro as "MontoAhorro",
    Jubilado as "Jubilado",
    ModoPactado as "ModoPactado",
    MontoPactado as "MontoPactado",
    ModoCotiAdicional as "ModoCotiAdicional",
    MontoCotAdicional as "MontoCotAdicional",
    ModoLey18566 as "ModoLey18566",
    MontoLey18566 as "MontoLey18566",
    ModoSueldo as "ModoSueldo",
    MontoSueldo as "MontoSueldo",
    SueldoBase as "SueldoBase",
    Colacion as "Colacion",
    Movilizacion as "Movilizacion",
    TipoGratificacion as "TipoGratificacion",
    MontoGratificacion as "MontoGratificacion",
    TramoCargas as "TramoCargas",
    Cargas as "Cargas",
    CargasInvalides as "CargasInvalides",
    CargasMaternales as "CargasMaternales",
    CargasRetroactivas as "CargasRetroactivas",
    MontoRetroactivas as "MontoRetroactivas",
    Ley19404 as "Ley19404",
    SeguroCesantia as "SeguroCesantia",
    MovimientoAfp as "MovimientoAfp",
    MovimientoIsapre as "MovimientoIsapre",
    ProporcionarIsapre as "ProporcionarIsapre",
    Fun as "Fun",
    ImpoLicencia as "ImpoLicencia",
    Error as "Error",
    Activo as "Activo",
    IdUser as "IdUser",
    IdCtaContable as "IdCtaContable",
    Unidad as "Unidad",
    Centro as "Centro"
from Trabajador;

create function uSp_TrabajadorSelectAll() returns setof TrabajadorDatos language sql as $$
    select * from TrabajadorDatos order by "IdNumero", "Mes", "IdTrabajador" $$;

create function uSp_FindTrabajador(IdNumero varchar, mes int, idTrabajador varchar) returns setof TrabajadorDatos language sql as $$
    select * from TrabajadorDatos where "IdNumero" = $1 and "Mes" = $2 and "IdTrabajador" = $3 $$;

create function wSp_FindTrabajadorByRutDS(IdNumero varchar, mes int, Rut int) returns setof TrabajadorDatos language sql as $$
    select * from TrabajadorDatos where "IdNumero" = $1 and "Mes" = $2 and "Rut" = $3 $$;

create function wSp_FindTrabajadorByRut(IdNumero varchar, mes int, Rut int) returns table ("idTrabajador" varchar) language sql as $$
    select IdTrabajador from Trabajador where IdNumero = $1 and Mes = $2 and Rut = $3 $$;

-- Mes 0: cada trabajador del año, con los datos de su ultimo mes. OrderBy 5: por RUT.
create function wSp_BrowseTrabajador(OrderBy int, IdNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar)
    returns table ("IdTrabajador" varchar, "Rutt" int, "Nombre" varchar, "Paterno" varchar, "Materno" varchar,
                   "Rut" varchar, "Activo" varchar, "Error" tinyint) language sql as $$
    select t.IdTrabajador, t.Rut, t.Nombre, t.Paterno, t.Materno,
           (replace(to_char(t.Rut, 'FM99,999,999'), ',', '.') || '-' || t.Dv)::varchar,
           (case when t.Activo then 'SI' else 'NO' end)::varchar, t.Error
    from Trabajador t
    where t.IdNumero = $2
      and (t.Mes = $3 or ($3 = 0 and t.Mes = (select max(u.Mes) from Trabajador u
                                                where u.IdNumero = t.IdNumero and u.IdTrabajador = t.IdTrabajador)))
      and ($4 is null or t.idSucursal >= $4) and ($5 is null or t.idSucursal <= $5)
    order by case when $1 = 5 then t.Rut end, t.IdTrabajador $$;

create function uSp_BrowseTrabajadorCtaCte(IdNumero varchar, Mes int, idTrabajador varchar)
    returns table ("CtaCte" varchar, "Nombre" varchar, "TipoPago" smallint, "ValorPago" double precision) language sql as $$
    select c.CtaCte, b.Nombre, c.TipoPago, c.ValorPago
    from TrabajadorCtaCte c join Banco b on b.idBanco = c.idBanco
    where c.IdNumero = $1 and c.Mes = $2 and c.IdTrabajador = $3 order by c.idBanco, c.CtaCte $$;

create function uSp_BrowseAPVTrabajador(IdNumero varchar, Mes int, idTrabajador varchar)
    returns table ("idInstitucion" varchar, "MontoCotizacion" double precision) language sql as $$
    select idInstitucion, MontoCotizacion from TrabajadorAPV
    where IdNumero = $1 and Mes = $2 and IdTrabajador = $3 order by idInstitucion $$;

create function uSp_TrabajadorSave(
    IdNumero varchar, Mes int, IdTrabajador varchar, idCargo varchar, idPais int, idSucursal varchar, idAfp 
    varchar, IdAfpInp varchar, IdIsapre varchar, idHorario varchar, idCentro varchar, IdUnidad varchar, 
    idSindicatos varchar, Nombre varchar, Paterno varchar, Materno varchar, Rut int, Dv varchar, Direccion 
    varchar, Mail varchar, IdComuna varchar, EstadoCivil int, Nacionalidad boolean, HoraEntrada timestamp, 
    HoraSalida timestamp, TiempoColacion timestamp, Telefono varchar, AfpIndemnizacion varchar, 
    AportIndemnizacion boolean, TipoSueldo int, TipoContrato int, CalculoSueldo boolean, Profesion varchar, 
    Sexo boolean, FecNaci timestamp, FecIng timestamp, FecReconoce timestamp, FechaTermino timestamp, 
    ModoApv int, MontoApv double precision, ModoAhorro int, MontoAhorro double precision, Jubilado boolean, 
    ModoPactado int, MontoPactado double precision, ModoCotiAdicional int, MontoCotAdicional double 
    precision, ModoLey18566 int, MontoLey18566 double precision, ModoSueldo int, MontoSueldo double 
    precision, SueldoBase int, Colacion int, Movilizacion int, TipoGratificacion int, MontoGratificacion 
    int, TramoCargas int, Cargas int, CargasInvalides int, CargasMaternales boolean, CargasRetroactivas 
    int, MontoRetroactivas int, Ley19404 boolean, SeguroCesantia boolean, MovimientoAfp int, 
    MovimientoIsapre int, ProporcionarIsapre boolean, Fun varchar, ImpoLicencia int, Error int, Activo 
    boolean, IdUser varchar, Foto bytea, IdCtaContable varchar, Unidad varchar, Centro varchar) returns int language sql as $$
    insert into Trabajador (
    IdNumero, Mes, IdTrabajador, idCargo, idPais, idSucursal, idAfp, IdAfpInp, IdIsapre, idHorario, 
    idCentro, IdUnidad, idSindicatos, Nombre, Paterno, Materno, Rut, Dv, Direccion, Mail, IdComuna, 
    EstadoCivil, Nacionalidad, HoraEntrada, HoraSalida, TiempoColacion, Telefono, AfpIndemnizacion, 
    AportIndemnizacion, TipoSueldo, TipoContrato, CalculoSueldo, Profesion, Sexo, FecNaci, FecIng, 
    FecReconoce, FechaTermino, ModoApv, MontoApv, ModoAhorro, MontoAhorro, Jubilado, ModoPactado, 
    MontoPactado, ModoCotiAdicional, MontoCotAdicional, ModoLey18566, MontoLey18566, ModoSueldo, 
    MontoSueldo, SueldoBase, Colacion, Movilizacion, TipoGratificacion, MontoGratificacion, 
    TramoCargas, Cargas, CargasInvalides, CargasMaternales, CargasRetroactivas, MontoRetroactivas, 
    Ley19404, SeguroCesantia, MovimientoAfp, MovimientoIsapre, ProporcionarIsapre, Fun, ImpoLicencia, 
    Error, Activo, IdUser, Foto, IdCtaContable, Unidad, Centro)
    values (
    $1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, 
    $22, $23, $24, $25, $26, $27, $28, $29, $30, $31, $32, $33, $34, $35, $36, $37, $38, $39, $40, $41, 
    $42, $43, $44, $45, $46, $47, $48, $49, $50, $51, $52, $53, $54, $55, $56, $57, $58, $59, $60, $61, 
    $62, $63, $64, $65, $66, $67, $68, $69, $70, $71, $72, $73, $74, $75, $76)
    on conflict (IdNumero, Mes, IdTrabajador) do update set
    idCargo = excluded.idCargo, idPais = excluded.idPais, idSucursal = excluded.idSucursal, idAfp = 
    excluded.idAfp, IdAfpInp = excluded.IdAfpInp, IdIsapre = excluded.IdIsapre, idHorario = 
    excluded.idHorario, idCentro = excluded.idCentro, IdUnidad = excluded.IdUnidad, idSindicatos = 
    excluded.idSindicatos, Nombre = excluded.Nombre, Paterno = excluded.Paterno, Materno = 
    excluded.Materno, Rut = excluded.Rut, Dv = excluded.Dv, Direccion = excluded.Direccion, Mail = 
    excluded.Mail, IdComuna = excluded.IdComuna, EstadoCivil = excluded.EstadoCivil, Nacionalidad = 
    excluded.Nacionalidad, HoraEntrada = excluded.HoraEntrada, HoraSalida = excluded.HoraSalida, 
    TiempoColacion = excluded.TiempoColacion, Telefono = excluded.Telefono, AfpIndemnizacion = 
    excluded.AfpIndemnizacion, AportIndemnizacion = excluded.AportIndemnizacion, TipoSueldo = 
    excluded.TipoSueldo, TipoContrato = excluded.TipoContrato, CalculoSueldo = excluded.CalculoSueldo, 
    Profesion = excluded.Profesion, Sexo = excluded.Sexo, FecNaci = excluded.FecNaci, FecIng = 
    excluded.FecIng, FecReconoce = excluded.FecReconoce, FechaTermino = excluded.FechaTermino, ModoApv 
    = excluded.ModoApv, MontoApv = excluded.MontoApv, ModoAhorro = excluded.ModoAhorro, MontoAhorro = 
    excluded.MontoAhorro, Jubilado = excluded.Jubilado, ModoPactado = excluded.ModoPactado, 
    MontoPactado = excluded.MontoPactado, ModoCotiAdicional = excluded.ModoCotiAdicional, 
    MontoCotAdicional = excluded.MontoCotAdicional, ModoLey18566 = excluded.ModoLey18566, MontoLey18566 
    = excluded.MontoLey18566, ModoSueldo = excluded.ModoSueldo, MontoSueldo = excluded.MontoSueldo, 
    SueldoBase = excluded.SueldoBase, Colacion = excluded.Colacion, Movilizacion = 
    excluded.Movilizacion, TipoGratificacion = excluded.TipoGratificacion, MontoGratificacion = 
    excluded.MontoGratificacion, TramoCargas = excluded.TramoCargas, Cargas = excluded.Cargas, 
    CargasInvalides = excluded.CargasInvalides, CargasMaternales = excluded.CargasMaternales, 
    CargasRetroactivas = excluded.CargasRetroactivas, MontoRetroactivas = excluded.MontoRetroactivas, 
    Ley19404 = excluded.Ley19404, SeguroCesantia = excluded.SeguroCesantia, MovimientoAfp = 
    excluded.MovimientoAfp, MovimientoIsapre = excluded.MovimientoIsapre, ProporcionarIsapre = 
    excluded.ProporcionarIsapre, Fun = excluded.Fun, ImpoLicencia = excluded.ImpoLicencia, Error = 
    excluded.Error, Activo = excluded.Activo, IdUser = excluded.IdUser, Foto = excluded.Foto, 
    IdCtaContable = excluded.IdCtaContable, Unidad = excluded.Unidad, Centro = excluded.Centro;
    select 0 $$;

create function uSp_TrabajadorDelete(IdNumero varchar, mes int, idTrabajador varchar) returns int language sql as $$
    delete from Trabajador where IdNumero = $1 and Mes = $2 and IdTrabajador = $3;
    select 0 $$;
--endregion

--region DATOS INICIALES
-- La empresa 001 de la base Seguridad con su mes 1 cerrado y abierto para internet (sin cifras de sueldos).
insert into Ciudad (Cod_Ciudad, NomCiudad) values ('01', 'San Andrés');
insert into Comuna (Cod_Comuna, NomComuna, Cod_Ciudad) values ('101', 'San Andrés', '01');
insert into Empresa (IdNumero, Mes, RazonSocial, Giro, Direccion, Numero, Comuna, Cerrado, AbiertoInternet)
values ('001', 1, 'Ilustre Municipalidad de San Andrés', 'Administración municipal', 'Plaza de Armas', '100', '101', true, true);
insert into Sucursal (IdNumero, Mes, idSucursal, Nombre) values ('001', 1, '001', 'Edificio Consistorial');
--endregion
