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

create function uSp_AuditoriaDelete(idAuditoria int) returns void language sql as $$
    delete from Auditoria a where a.idAuditoria = $1 $$;
--endregion
