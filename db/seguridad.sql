-- Base de datos Seguridad (PostgreSQL). Cada procedimiento almacenado es una funcion del mismo nombre;
-- sus parametros se llaman como los SqlParameter sin '@'.

--region AUDITORIA
create table Auditoria (
    idAuditoria     serial primary key,
    idSistema       int not null,
    idUsuario       int not null,
    Fecha           timestamp not null,
    idRegistro      int,
    Descripcion     varchar(500),
    Accion          varchar(50) not null,
    CodigoRegistro  varchar(50)
);

create function uSp_AuditoriaInsert(idSistema int, idUsuario int, Fecha timestamp, idRegistro int,
    Descripcion varchar, Accion varchar, CodigoRegistro varchar) returns int language sql as $$
    insert into Auditoria (idSistema, idUsuario, Fecha, idRegistro, Descripcion, Accion, CodigoRegistro)
    values ($1, $2, $3, $4, $5, $6, $7) returning idAuditoria $$;

create function uSp_AuditoriaSelectAll()
    returns table ("idAuditoria" int, "idSistema" int, "idUsuario" int, "Fecha" timestamp, "idRegistro" int,
                   "Descripcion" varchar, "Accion" varchar, "CodigoRegistro" varchar) language sql as $$
    select idAuditoria, idSistema, idUsuario, Fecha, idRegistro, Descripcion, Accion, CodigoRegistro
    from Auditoria order by idAuditoria $$;

create function uSp_AuditoriaSelectByID(idAuditoria int)
    returns table ("idAuditoria" int, "idSistema" int, "idUsuario" int, "Fecha" timestamp, "idRegistro" int,
                   "Descripcion" varchar, "Accion" varchar, "CodigoRegistro" varchar) language sql as $$
    select a.idAuditoria, a.idSistema, a.idUsuario, a.Fecha, a.idRegistro, a.Descripcion, a.Accion, a.CodigoRegistro
    from Auditoria a where a.idAuditoria = $1 $$;

create function uSp_AuditoriaUpdate(idAuditoria int, idSistema int, idUsuario int, Fecha timestamp, idRegistro int,
    Descripcion varchar, Accion varchar, CodigoRegistro varchar) returns void language sql as $$
    update Auditoria a set idSistema = $2, idUsuario = $3, Fecha = $4, idRegistro = $5, Descripcion = $6, Accion = $7,
        CodigoRegistro = $8 where a.idAuditoria = $1 $$;

create function uSp_AuditoriaDelete(idAuditoria int) returns void language sql as $$
    delete from Auditoria a where a.idAuditoria = $1 $$;
--endregion

--region TABLAS
create table Sistema (
    idSistema       int primary key,
    Nombre          varchar(50) not null,
    LinkHome        varchar(200) not null
);

create table Empresa (
    idCodEmpresa    varchar(4) primary key,
    idSistema       int not null references Sistema,
    Rut             int not null,
    DV              varchar(1) not null,
    Logo            varchar(100) not null
);

create table EmpresaAno (
    idCodEmpresa    varchar(4) not null references Empresa,
    idSistema       int not null references Sistema,
    Ano             int not null,
    primary key (idCodEmpresa, idSistema, Ano)
);

create table SucursalWeb (
    idSucursalWeb   serial primary key,
    idCodEmpresa    varchar(4) not null references Empresa,
    idSistema       int not null references Sistema,
    idSucursal      varchar(3) not null,
    Nombre          varchar(30) not null
);

create table UsuarioWeb (
    idUsuarioWeb    serial primary key,
    Rut             varchar(8) not null,
    DV              varchar(1) not null,
    Nombre          varchar(50) not null,
    Paterno         varchar(50) not null,
    Materno         varchar(50) not null,
    Mail            varchar(100),
    TipoUsuario     int not null,
    Habilitada      boolean not null,
    CambiarPasswordInicio boolean not null,
    Password        varchar(40),
    SaltHash        varchar(40)
);

create table UsuarioEmpresa (
    idUsuarioWeb    int not null references UsuarioWeb on delete cascade,
    idCodEmpresa    varchar(4) not null references Empresa,
    idSistema       int not null references Sistema,
    primary key (idUsuarioWeb, idCodEmpresa, idSistema)
);

create table UsuarioSucursal (
    idUsuarioWeb    int not null references UsuarioWeb on delete cascade,
    idSucursalWeb   int not null references SucursalWeb,
    primary key (idUsuarioWeb, idSucursalWeb)
);

create table ModuloWeb (
    idModuloWeb     serial primary key,
    idSistema       int not null references Sistema,
    Link            varchar(200) not null,
    NombreDisplay   varchar(50) not null,
    Nivel           int not null,
    idNivelAnterior int references ModuloWeb on delete cascade,
    EnableInAdmin   boolean not null,
    EnableInUser    boolean not null
);

create table PermisosWeb (
    idUsuarioWeb    int not null references UsuarioWeb on delete cascade,
    idSucursalWeb   int not null references SucursalWeb,
    idModuloWeb     int not null references ModuloWeb on delete cascade,
    primary key (idUsuarioWeb, idSucursalWeb, idModuloWeb)
);

-- Filas tal como las leen los DataSets (DSUsuarioWeb, DSModuloWeb)
create view UsuarioWebDatos as
    select idUsuarioWeb "idUsuarioWeb", Rut "Rut", DV "DV", Nombre "Nombre", Paterno "Paterno", Materno "Materno",
           Mail "Mail", TipoUsuario "TipoUsuario", Habilitada "Habilitada", CambiarPasswordInicio "CambiarPasswordInicio",
           Password "Password", SaltHash "SaltHash"
    from UsuarioWeb;

create view ModuloWebDatos as
    select idModuloWeb "idModuloWeb", idSistema "idSistema", Link "Link", NombreDisplay "NombreDisplay", Nivel "Nivel",
           idNivelAnterior "idNivelAnterior", EnableInAdmin "EnableInAdmin", EnableInUser "EnableInUser"
    from ModuloWeb;
--endregion

--region USUARIOS
create function wSp_UsuarioWebSelectAll() returns setof UsuarioWebDatos language sql as $$
    select * from UsuarioWebDatos order by "Paterno", "Materno", "Nombre" $$;

create function wSp_UsuarioWebSelectByPK(idUsuarioWeb int) returns setof UsuarioWebDatos language sql as $$
    select * from UsuarioWebDatos where "idUsuarioWeb" = $1 $$;

create function wSp_UsuarioByTrabajador(RutTrabajador varchar) returns setof UsuarioWebDatos language sql as $$
    select * from UsuarioWebDatos where "Rut" = $1 $$;

create function wSp_UsuarioWebFilter(Rut varchar, Nombre varchar, Paterno varchar, Materno varchar)
    returns setof UsuarioWebDatos language sql as $$
    select * from UsuarioWebDatos
    where ($1 is null or "Rut" like $1 || '%') and ($2 is null or "Nombre" ilike '%' || $2 || '%')
      and ($3 is null or "Paterno" ilike '%' || $3 || '%') and ($4 is null or "Materno" ilike '%' || $4 || '%')
    order by "Paterno", "Materno", "Nombre" $$;

-- Inserta (idUsuarioWeb nulo) o actualiza; una contrasena nula deja la que habia. Devuelve el id.
create function wSp_UsuarioWebSave(idUsuarioWeb int, Rut varchar, DV varchar, Nombre varchar, Paterno varchar, Materno varchar,
    Mail varchar, TipoUsuario int, Habilitada boolean, CambiarPasswordInicio boolean, Contrasena varchar, SaltHash varchar)
    returns int language sql as $$
    update UsuarioWeb set Rut = $2, DV = $3, Nombre = $4, Paterno = $5, Materno = $6, Mail = $7, TipoUsuario = $8,
        Habilitada = $9, CambiarPasswordInicio = $10, Password = coalesce($11, Password), SaltHash = coalesce($12, SaltHash)
    where idUsuarioWeb = $1;
    with nuevo as (
        insert into UsuarioWeb (Rut, DV, Nombre, Paterno, Materno, Mail, TipoUsuario, Habilitada, CambiarPasswordInicio, Password, SaltHash)
        select $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12 where $1 is null
        returning idUsuarioWeb)
    select coalesce((select idUsuarioWeb from nuevo), $1) $$;

create function wSp_UsuarioWebDelete(idUsuarioWeb int) returns int language sql as $$
    delete from UsuarioWeb where idUsuarioWeb = $1;
    select $1 $$;

-- La contrasena nueva ya no pide cambiarla al entrar.
create function wSP_UsuarioWebCambiarContrasena(idUsuarioWeb int, Password varchar, SaltHash varchar) returns int language sql as $$
    update UsuarioWeb set Password = $2, SaltHash = $3, CambiarPasswordInicio = false where idUsuarioWeb = $1;
    select $1 $$;

-- Login: el usuario habilitado con ese RUT en la empresa de ese RUT, para el sistema.
create function wSp_UsuarioByEmpresaAndTrabajador(RutEmpresa int, RutTrabajador varchar, idSistema int)
    returns table ("idUsuarioWeb" int, "idSistema" int, "LinkHome" varchar, "idCodEmpresa" varchar, "TipoUsuario" int,
                   "Paterno" varchar, "CambiarPasswordInicio" boolean, "Password" varchar, "SaltHash" varchar) language sql as $$
    select u.idUsuarioWeb, s.idSistema, s.LinkHome, e.idCodEmpresa, u.TipoUsuario, u.Paterno, u.CambiarPasswordInicio, u.Password, u.SaltHash
    from UsuarioWeb u
    join UsuarioEmpresa ue on ue.idUsuarioWeb = u.idUsuarioWeb
    join Empresa e on e.idCodEmpresa = ue.idCodEmpresa
    join Sistema s on s.idSistema = ue.idSistema
    where e.Rut = $1 and u.Rut = $2 and ue.idSistema = $3 and u.Habilitada $$;

create function wSp_UsuarioEmpresaSave(idUsuarioWeb int, idCodEmpresa varchar, idSistema int) returns void language sql as $$
    insert into UsuarioEmpresa (idUsuarioWeb, idCodEmpresa, idSistema) values ($1, $2, $3) $$;

create function wSp_UsuarioEmpresaDeleteByUsuarioAndSistema(idUsuarioWeb int, idSistema int) returns void language sql as $$
    delete from UsuarioEmpresa where idUsuarioWeb = $1 and idSistema = $2 $$;

create function wSp_UsuarioSucursalSave(idUsuarioWeb int, idSucursalWeb int) returns void language sql as $$
    insert into UsuarioSucursal (idUsuarioWeb, idSucursalWeb) values ($1, $2) $$;

create function wSp_UsuarioSucursalDelete(idUsuarioWeb int) returns void language sql as $$
    delete from UsuarioSucursal where idUsuarioWeb = $1 $$;

create function wSp_UsuarioSucursal(idCodEmpresa varchar, idUsuario int, idSistema int)
    returns table ("idSucursalWeb" int, "idSucursal" varchar, "Nombre" varchar) language sql as $$
    select s.idSucursalWeb, s.idSucursal, s.Nombre
    from SucursalWeb s join UsuarioSucursal us on us.idSucursalWeb = s.idSucursalWeb
    where s.idCodEmpresa = $1 and us.idUsuarioWeb = $2 and s.idSistema = $3
    order by s.idSucursal $$;
--endregion

--region PERMISOS
create function wSp_UsuarioPermisoSave(idSucursalWeb int, idModuloWeb int, idUsuarioWeb int) returns void language sql as $$
    insert into PermisosWeb (idSucursalWeb, idModuloWeb, idUsuarioWeb) values ($1, $2, $3) $$;

create function wSp_UsuarioPermisosDelete(idUsuarioWeb int) returns void language sql as $$
    delete from PermisosWeb where idUsuarioWeb = $1 $$;

-- Menu: los modulos que el usuario tiene en alguna sucursal, padres antes que hijos.
create function wSp_PermisosByUsuarioAndSistema(idSistema int, idUsuario int)
    returns table ("idModuloWeb" int, "Link" varchar, "NombreDisplay" varchar, "Nivel" int, "idNivelAnterior" int) language sql as $$
    select distinct m.idModuloWeb, m.Link, m.NombreDisplay, m.Nivel, m.idNivelAnterior
    from ModuloWeb m join PermisosWeb p on p.idModuloWeb = m.idModuloWeb
    where m.idSistema = $1 and p.idUsuarioWeb = $2
    order by m.Nivel, m.idModuloWeb $$;

-- Menu en la sucursal elegida (codigo idSucursal).
create function wSp_PermisosSucursalByUsuarioAndSistema(idSistema int, idUsuario int, idSucursal varchar)
    returns table ("idModuloWeb" int, "Link" varchar, "NombreDisplay" varchar, "Nivel" int, "idNivelAnterior" int) language sql as $$
    select distinct m.idModuloWeb, m.Link, m.NombreDisplay, m.Nivel, m.idNivelAnterior
    from ModuloWeb m join PermisosWeb p on p.idModuloWeb = m.idModuloWeb
    join SucursalWeb s on s.idSucursalWeb = p.idSucursalWeb
    where m.idSistema = $1 and p.idUsuarioWeb = $2 and s.idSucursal = $3
    order by m.Nivel, m.idModuloWeb $$;
--endregion

--region MODULOS
create function wSp_ModuloWebSelectAll() returns setof ModuloWebDatos language sql as $$
    select * from ModuloWebDatos order by "Nivel", "idModuloWeb" $$;

create function wSp_ModuloWebSelectByPK(idModuloWeb int) returns setof ModuloWebDatos language sql as $$
    select * from ModuloWebDatos where "idModuloWeb" = $1 $$;

-- Inserta (sin idModuloWeb) o actualiza; devuelve el id.
create function wSp_ModuloWebSave(idSistema int, Link varchar, NombreDisplay varchar, Nivel int, idNivelAnterior int,
    EnableInAdmin boolean, EnableInUser boolean, idModuloWeb int default null) returns int language sql as $$
    update ModuloWeb set idSistema = $1, Link = $2, NombreDisplay = $3, Nivel = $4, idNivelAnterior = $5,
        EnableInAdmin = $6, EnableInUser = $7
    where idModuloWeb = $8;
    with nuevo as (
        insert into ModuloWeb (idSistema, Link, NombreDisplay, Nivel, idNivelAnterior, EnableInAdmin, EnableInUser)
        select $1, $2, $3, $4, $5, $6, $7 where $8 is null
        returning idModuloWeb)
    select coalesce((select idModuloWeb from nuevo), $8) $$;

-- Borra el modulo con sus hijos y sus permisos.
create function wSp_ModuloWebDelete(idModuloWeb int) returns int language sql as $$
    delete from ModuloWeb where idModuloWeb = $1;
    select $1 $$;
--endregion

--region EMPRESAS
-- Exist = true: las empresas que el usuario aun no tiene; false: las que tiene.
create function wSp_Empresas(idSistema int, idUsuarioWeb int, Exist boolean)
    returns table ("idCodEmpresa" varchar, "Logo" varchar) language sql as $$
    select e.idCodEmpresa, e.Logo from Empresa e
    where e.idSistema = $1 and $3 <> exists (select 1 from UsuarioEmpresa ue
        where ue.idUsuarioWeb = $2 and ue.idCodEmpresa = e.idCodEmpresa and ue.idSistema = $1)
    order by e.idCodEmpresa $$;

create function wSp_EmpresasAll(idSistema int)
    returns table ("idCodEmpresa" varchar, "Logo" varchar) language sql as $$
    select idCodEmpresa, Logo from Empresa where idSistema = $1 order by idCodEmpresa $$;

-- Ano = 0: todos los anos de remuneraciones de la empresa.
create function uSp_ExisteAnoEmpresa(idSistema int, idCodEmpresa varchar, Ano int)
    returns table ("Ano" int) language sql as $$
    select Ano from EmpresaAno where idSistema = $1 and idCodEmpresa = $2 and ($3 = 0 or Ano = $3) order by Ano $$;

-- Remuneraciones.DataAccess.Empresa.SelectGeneral: la empresa con cada uno de sus anos en el sistema.
create function uSp_BuscaEmpresa(Codigo varchar, idSistema int)
    returns table ("Rut" int, "Digito" varchar, "Logo" varchar, "Ano" int) language sql as $$
    select e.Rut, e.DV, e.Logo, a.Ano from Empresa e
    join EmpresaAno a on a.idCodEmpresa = e.idCodEmpresa and a.idSistema = $2
    where e.idCodEmpresa = $1 order by a.Ano $$;

create function wSp_SucursalWebAll(idCodEmpresa varchar, idSistema int)
    returns table ("idSucursalWeb" int, "idSucursal" varchar, "Nombre" varchar) language sql as $$
    select idSucursalWeb, idSucursal, Nombre from SucursalWeb where idCodEmpresa = $1 and idSistema = $2 order by idSucursal $$;
--endregion

--region DATOS INICIALES
-- Empresa 69.123.456-8, administrador 15.234.567-4 con contrasena Sueldos2026
-- (Password = SHA1 en hexadecimal mayuscula de contrasena + SaltHash, como lo verifica el login).
insert into Sistema (idSistema, Nombre, LinkHome) values (2, 'Remuneraciones', 'Remuneracion/Liquidaciones.aspx');

insert into Empresa (idCodEmpresa, idSistema, Rut, DV, Logo) values ('001', 2, 69123456, '8', 'Ilustre Municipalidad de San Andrés');
insert into EmpresaAno (idCodEmpresa, idSistema, Ano) values ('001', 2, 2026);
insert into SucursalWeb (idSucursalWeb, idCodEmpresa, idSistema, idSucursal, Nombre) values (1, '001', 2, '001', 'Edificio Consistorial');
select setval(pg_get_serial_sequence('sucursalweb', 'idsucursalweb'), 1);

insert into UsuarioWeb (idUsuarioWeb, Rut, DV, Nombre, Paterno, Materno, Mail, TipoUsuario, Habilitada, CambiarPasswordInicio, Password, SaltHash)
values (1, '15234567', '4', 'Carolina', 'Muñoz', 'Pérez', 'cmunoz@sanandres.example', 2, true, false,
        '45520E5BF34C6EB7714AA83D3AA722717BD8EA8B', 'Sb8pQ2k=');
select setval(pg_get_serial_sequence('usuarioweb', 'idusuarioweb'), 1);
insert into UsuarioEmpresa (idUsuarioWeb, idCodEmpresa, idSistema) values (1, '001', 2);
insert into UsuarioSucursal (idUsuarioWeb, idSucursalWeb) values (1, 1);

insert into ModuloWeb (idModuloWeb, idSistema, Link, NombreDisplay, Nivel, idNivelAnterior, EnableInAdmin, EnableInUser) values
    (1, 2, '', 'Remuneraciones', 1, null, true, true),
    (2, 2, '', 'Certificados', 1, null, true, true),
    (3, 2, '', 'Vacaciones', 1, null, true, true),
    (4, 2, '', 'Administración', 1, null, true, false),
    (5, 2, 'Remuneracion/Liquidaciones.aspx', 'Liquidaciones de sueldo', 2, 1, true, true),
    (6, 2, 'Remuneracion/LibroRemuneraciones.aspx', 'Libro de remuneraciones', 2, 1, true, false),
    (7, 2, 'Remuneracion/ResumenRemuneracion.aspx', 'Resumen de remuneraciones', 2, 1, true, false),
    (8, 2, 'Remuneracion/ResumenPrevisional.aspx', 'Resumen previsional', 2, 1, true, false),
    (9, 2, 'Remuneracion/ListadoAnualHaberes.aspx', 'Haberes anuales', 2, 1, true, true),
    (10, 2, 'Remuneracion/SolicitudPrevisional.aspx', 'Solicitud previsional', 2, 1, true, true),
    (11, 2, 'Remuneracion/CertificadoSueldos.aspx', 'Certificado de sueldos', 2, 2, true, true),
    (12, 2, 'Remuneracion/CertificadoAntiguedad.aspx', 'Certificado de antigüedad', 2, 2, true, true),
    (13, 2, 'Remuneracion/ConsultaVacaciones.aspx', 'Consulta de vacaciones', 2, 3, true, true),
    (14, 2, 'Remuneracion/ListadoVacacionesPendientes.aspx', 'Vacaciones pendientes', 2, 3, true, false),
    (15, 2, 'Remuneracion/ListadoProvisionVacaciones.aspx', 'Provisión de vacaciones', 2, 3, true, false),
    (16, 2, 'Seguridad/Usuario.aspx', 'Usuarios', 2, 4, true, false),
    (17, 2, 'Remuneracion/Modulos.aspx', 'Módulos del menú', 2, 4, true, false),
    (18, 2, 'Seguridad/CambiarContrasenaUsuario.aspx', 'Cambiar contraseña', 2, 4, true, true);
select setval(pg_get_serial_sequence('moduloweb', 'idmoduloweb'), 18);

insert into PermisosWeb (idUsuarioWeb, idSucursalWeb, idModuloWeb) select 1, 1, idModuloWeb from ModuloWeb;
--endregion
