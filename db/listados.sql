-- Base de datos de remuneraciones de un año (rem<año>): cifras de las liquidaciones y funciones de los listados.
-- Se carga despues de remuneraciones.sql. Las tablas las llena la aplicacion de remuneraciones; los listados
-- toman las filas de la empresa y el mes cuyos trabajadores caen en los rangos dados (un limite nulo = abierto).

--region TABLAS
-- Liquidacion del mes de cada trabajador, con sus totales
create table Liquida (
    IdNumero            varchar(3) not null,
    Mes                 smallint not null,
    IdTrabajador        varchar(8) not null,
    DiasTrabajados      smallint not null default 0,
    SueldoBaseBruto     int not null default 0,
    SueldoBase          int not null default 0,
    Movilizacion        int not null default 0,
    Colacion            int not null default 0,
    Gratificacion       int not null default 0,
    Horas_Extras        int not null default 0,
    TopeRenta           int not null default 0,
    TotalRenta          int not null default 0,
    TotalAfectaImpuesto int not null default 0,
    TotalCargas         int not null default 0,
    TotalInvalidez      int not null default 0,
    TotalMaternales     int not null default 0,
    TotalRetroactivas   int not null default 0,
    TotalHaberes        int not null default 0,
    CotizacionAfp       int not null default 0,
    CotizacionApv       int not null default 0,
    TotalApv            int not null default 0,
    CuentaAhorro        int not null default 0,
    Ley19404AfpT        int not null default 0,
    Ley19404AfpE        int not null default 0,
    SeguroIndemnizacion int not null default 0,
    CotizacionSalud     int not null default 0,
    AdicionalIsapre     int not null default 0,
    Ley18566            int not null default 0,
    TramoImp            double precision not null default 0,
    ImpuestoUnico       int not null default 0,
    Impuesto            int not null default 0,
    TotalLeyes          int not null default 0,
    TotalPrevision      int not null default 0,
    SeguroCesantiaT     int not null default 0,
    SeguroCesantiaE     int not null default 0,
    ImpoSeguroC         int not null default 0,
    ServicioIsapre      int not null default 0,
    DescuentoCcaf       int not null default 0,
    TotalDescuento      int not null default 0,
    Liquido             int not null default 0,
    SobreGiro           int not null default 0,
    IdUser              varchar(10),
    TopeRentaInp        int not null default 0,
    primary key (IdNumero, Mes, IdTrabajador)
);

-- Lineas de la liquidacion: haberes (Tipo 'H', con su IdHaber) y descuentos (Tipo 'D'), en el orden de Linea
create table LiquidaDetalle (
    IdNumero        varchar(3) not null,
    Mes             smallint not null,
    IdTrabajador    varchar(8) not null,
    Tipo            char(1) not null,
    Linea           smallint not null,
    IdHaber         varchar(3),
    Concepto        varchar(40) not null,
    Cantidad        double precision not null default 0,
    Unidad          varchar(10) not null default '',
    Valor           double precision not null default 0,
    Total           double precision not null default 0,
    primary key (IdNumero, Mes, IdTrabajador, Tipo, Linea)
);

-- Factor de actualizacion (IPC) de cada mes, para el certificado de sueldos y el listado de impuesto unico
create table FactorIPC (
    Mes     smallint primary key,
    Factor  double precision not null
);

-- Feriados tomados
create table Vacaciones (
    IdNumero        varchar(3) not null,
    IdTrabajador    varchar(8) not null,
    Fecha_desde     timestamp not null,
    Fecha_hasta     timestamp not null,
    Cant_dias       double precision not null,
    primary key (IdNumero, IdTrabajador, Fecha_desde)
);

-- Dias de feriado pendientes de cada trabajador por periodo (año): habiles y progresivos
create table VacacionesSaldo (
    IdNumero        varchar(3) not null,
    IdTrabajador    varchar(8) not null,
    Periodo         int not null,
    DiasHabiles     double precision not null default 0,
    DiasProgreso    double precision not null default 0,
    primary key (IdNumero, IdTrabajador, Periodo)
);
--endregion

--region AUXILIARES
create function uFn_EnRango(Valor varchar, Ini varchar, Fin varchar) returns boolean language sql immutable as $$
    select ($2 is null or $1 >= $2) and ($3 is null or $1 <= $3) $$;

create function uFn_NombreMes(Mes int) returns varchar language sql immutable as $$
    select ((array['Enero', 'Febrero', 'Marzo', 'Abril', 'Mayo', 'Junio', 'Julio', 'Agosto', 'Septiembre',
                   'Octubre', 'Noviembre', 'Diciembre'])[$1])::varchar $$;

-- Trabajador del mes con su nombre completo y los nombres de su unidad de negocio y centro de costo
create view TrabajadorListado as
    select t.*, concat_ws(' ', t.Nombre, t.Paterno, t.Materno)::varchar as NombreCompleto,
           coalesce(u.Nombre, '')::varchar as NombreUni, coalesce(c.Nombre, '')::varchar as NombreCen
    from Trabajador t
    left join UnidadNegocio u on u.IdNumero = t.IdNumero and u.IdUnidad = t.IdUnidad
    left join CentroCosto c on c.IdNumero = t.IdNumero and c.idCentro = t.idCentro;

-- Lineas que imprime la liquidacion: titulos y totales (Tipo 1, Cantidad -1) entre los haberes y descuentos
create view LiquidaLineas as
    select IdNumero, Mes, IdTrabajador, case Tipo when 'H' then 1 else 4 end as Orden, Linea, 0 as Tipo,
           Concepto, Cantidad, Unidad, Valor, Total
    from LiquidaDetalle
    union all
    select l.IdNumero, l.Mes, l.IdTrabajador, x.Orden, 0, 1, x.Concepto, -1, '', 0, x.Total
    from Liquida l cross join lateral (values (0, 'HABERES', 0), (2, 'TOTAL HABERES', l.TotalHaberes),
        (3, 'DESCUENTOS', 0), (5, 'TOTAL DESCUENTOS', l.TotalDescuento), (6, 'LIQUIDO A PAGAR', l.Liquido))
        x(Orden, Concepto, Total);

-- Dias inhabiles (sabados y domingos) de un feriado de Habiles dias habiles que empieza el dia siguiente a Desde
create function uFn_DiasInhabiles(Desde timestamp, Habiles double precision) returns double precision language sql as $$
    select count(*)::double precision from (
        select d, count(*) filter (where extract(isodow from d) < 6) over (order by d) as Tomados
        from generate_series($1 + interval '1 day', $1 + interval '1 day' * (ceil($2) * 2 + 7), interval '1 day') d) x
    where extract(isodow from d) > 5 and Tomados < ceil($2) $$;
--endregion

--region LIQUIDACIONES, LIBRO Y RESUMENES DEL MES
-- Solo meses cerrados y abiertos a internet
create function uSp_LiquidaFiltra(idNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar,
        TrabajadorIni varchar, TrabajadorFin varchar, UnidadIni varchar, UnidadFin varchar, CentroIni varchar,
        CentroFin varchar, Ano int)
    returns table ("idNumero" varchar, "Mes" int, "idTrabajador" varchar, "TNombre" varchar, "Rutt" int,
                   "Digito" varchar, "TFechaIng" timestamp, "NombreCargo" varchar, "Cantidad" double precision,
                   "Unidad" varchar, "Concepto" varchar, "Valor" double precision, "Total" double precision)
    language sql as $$
    select x.IdNumero, x.Mes::int, x.IdTrabajador, t.NombreCompleto, t.Rut, t.Dv, t.FecIng, coalesce(c.Nombre, '')::varchar,
           x.Cantidad, x.Unidad, x.Concepto, x.Valor, x.Total
    from LiquidaLineas x
    join Empresa e on e.IdNumero = x.IdNumero and e.Mes = x.Mes and e.Cerrado and e.AbiertoInternet
    join TrabajadorListado t on t.IdNumero = x.IdNumero and t.Mes = x.Mes and t.IdTrabajador = x.IdTrabajador
    left join Cargos c on c.IdNumero = t.IdNumero and c.Mes = t.Mes and c.idCargo = t.idCargo
    where x.IdNumero = $1 and x.Mes = $2 and uFn_EnRango(t.idSucursal, $3, $4) and uFn_EnRango(t.IdTrabajador, $5, $6)
      and uFn_EnRango(t.IdUnidad, $7, $8) and uFn_EnRango(t.idCentro, $9, $10)
    order by x.IdTrabajador, x.Orden, x.Linea $$;

-- Un registro por trabajador, por unidad de negocio y centro de costo
create view LibroRemuneracionDatos as
    select l.IdNumero as "IdNumero", l.Mes as "Mes", t.idSucursal as "idSucursal", l.IdTrabajador as "IdTrabajador",
           t.Rut as "Rutt", t.Dv as "Digito", t.NombreCompleto as "TNombre", l.DiasTrabajados as "DiasTrabajados",
           l.SueldoBase as "SueldoBase", l.TotalRenta as "TotalRenta", l.TotalHaberes as "TotalHaberes",
           l.TopeRenta as "TopeRenta", l.CotizacionAfp as "CotizacionAfp", l.TramoImp as "TramoImp",
           l.TotalDescuento as "TotalDescuento", l.CotizacionSalud as "CotizacionSalud",
           l.ImpuestoUnico as "ImpuestoUnico", l.AdicionalIsapre as "AdicionalIsapre", l.Impuesto as "Impuesto",
           l.SobreGiro as "SobreGiro", coalesce(a.Abreviado, '')::varchar as "AbreviadoAfp",
           coalesce(i.Nombre, '')::varchar as "AbreviadoISA", coalesce(t.Cargas, 0)::int as "Cargas",
           l.TotalCargas as "TotalCargas", l.TotalAfectaImpuesto as "TotalAfectaImpuesto", l.Liquido as "Liquido",
           coalesce(t.IdUnidad, '')::varchar as "idUnidad", t.NombreUni as "UniNombre",
           coalesce(t.idCentro, '')::varchar as "Idcentro", t.NombreCen as "CenNombre"
    from Liquida l
    join TrabajadorListado t on t.IdNumero = l.IdNumero and t.Mes = l.Mes and t.IdTrabajador = l.IdTrabajador
    left join Afp a on a.Mes = l.Mes and a.idAfp = t.idAfp
    left join Isapre i on i.Mes = l.Mes and i.IdIsapre = t.IdIsapre;

create function uSp_LibroRemuneracion(idNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar,
        TrabajadorIni varchar, TrabajadorFin varchar, UnidadIni varchar, UnidadFin varchar, SEmp int,
        CentroIni varchar, CentroFin varchar, Ano int)
    returns setof LibroRemuneracionDatos language sql as $$
    select * from LibroRemuneracionDatos
    where "IdNumero" = $1 and "Mes" = $2 and uFn_EnRango("idSucursal", $3, $4) and uFn_EnRango("IdTrabajador", $5, $6)
      and uFn_EnRango("idUnidad", $7, $8) and uFn_EnRango("Idcentro", $10, $11)
    order by "idUnidad", "Idcentro", "IdTrabajador" $$;

create function uSp_LibroRemuneracionExcel(idNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar,
        TrabajadorIni varchar, TrabajadorFin varchar, UnidadIni varchar, UnidadFin varchar, SEmp int,
        CentroIni varchar, CentroFin varchar, Ano int, TipoExcel int)
    returns setof LibroRemuneracionDatos language sql as $$
    select * from uSp_LibroRemuneracion($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12) $$;

-- Cada concepto de las liquidaciones sumado sobre los trabajadores, con los titulos y totales
create function uSp_ResumenRemuneraciones(idNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar,
        TrabajadorIni varchar, TrabajadorFin varchar, UnidadIni varchar, UnidadFin varchar, SEmp int,
        CentroIni varchar, CentroFin varchar)
    returns table ("Tipo" int, "Concepto" varchar, "Cantidad" double precision, "Total" double precision) language sql as $$
    select x.Tipo, x.Concepto, case when x.Tipo = 1 then -1 else sum(x.Cantidad) end, sum(x.Total)
    from LiquidaLineas x
    join Trabajador t on t.IdNumero = x.IdNumero and t.Mes = x.Mes and t.IdTrabajador = x.IdTrabajador
    where x.IdNumero = $1 and x.Mes = $2 and uFn_EnRango(t.idSucursal, $3, $4) and uFn_EnRango(t.IdTrabajador, $5, $6)
      and uFn_EnRango(t.IdUnidad, $7, $8) and uFn_EnRango(t.idCentro, $10, $11)
    group by x.Orden, x.Tipo, x.Concepto
    order by x.Orden, min(x.Linea), x.Concepto $$;

-- Cotizaciones por AFP (Tipo 1) y por Isapre (Tipo 2); el seguro de cesantia del empleador solo con SEmp = -1
create function uSp_ResumenRemuneracionesDesglose(idNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar,
        TrabajadorIni varchar, TrabajadorFin varchar, UnidadIni varchar, UnidadFin varchar, SEmp int,
        CentroIni varchar, CentroFin varchar)
    returns table ("Tipo" int, "Concepto" varchar, "Cantidad" int, "Tasa" double precision, "TopeRenta" int, "Total" int,
                   "Adicional" int, "SeguroT" int, "SeguroE" int, "TotalE" int) language sql as $$
    select x.Tipo, x.Concepto, count(*)::int, x.Tasa, sum(l.TopeRenta)::int, sum(x.Total)::int, sum(x.Adicional)::int,
           sum(x.SeguroT)::int, sum(x.SeguroE)::int, sum(x.Total + x.Adicional + x.SeguroT + x.SeguroE)::int
    from Liquida l
    join Trabajador t on t.IdNumero = l.IdNumero and t.Mes = l.Mes and t.IdTrabajador = l.IdTrabajador
    left join Afp a on a.Mes = l.Mes and a.idAfp = t.idAfp
    left join Isapre i on i.Mes = l.Mes and i.IdIsapre = t.IdIsapre
    cross join lateral (values
        (1, a.Nombre, a.Dependiente, l.CotizacionAfp, l.CuentaAhorro, l.SeguroCesantiaT,
            case when $9 = -1 then l.SeguroCesantiaE else 0 end),
        (2, i.Nombre, 7.0, l.CotizacionSalud, l.AdicionalIsapre, l.ServicioIsapre, l.Ley18566))
        x(Tipo, Concepto, Tasa, Total, Adicional, SeguroT, SeguroE)
    where l.IdNumero = $1 and l.Mes = $2 and x.Concepto is not null and uFn_EnRango(t.idSucursal, $3, $4)
      and uFn_EnRango(t.IdTrabajador, $5, $6) and uFn_EnRango(t.IdUnidad, $7, $8) and uFn_EnRango(t.idCentro, $10, $11)
    group by x.Tipo, x.Concepto, x.Tasa
    order by x.Tipo, x.Concepto $$;

-- Lo depositado en cada cuenta corriente del trabajador: TipoPago 1 = porcentaje del liquido, si no pesos
create function uFn_LiquidacionCtasCorrientes(idNumero varchar, Mes int, idTrabajador varchar)
    returns table ("CtaCte" varchar, "Banco" varchar, "Total" int) language sql as $$
    select c.CtaCte, b.Nombre, (case when c.TipoPago = 1 then round(l.Liquido * c.ValorPago / 100) else c.ValorPago end)::int
    from TrabajadorCtaCte c
    join Banco b on b.idBanco = c.idBanco
    join Liquida l on l.IdNumero = c.IdNumero and l.Mes = c.Mes and l.IdTrabajador = c.IdTrabajador
    where c.IdNumero = $1 and c.Mes = $2 and c.IdTrabajador = $3
    order by c.idBanco, c.CtaCte $$;
--endregion

--region LISTADOS ANUALES
-- Por mes del año, sumado sobre los trabajadores
create function uSp_ListadoImpuestoUnico(idNumero varchar, TrabajadorIni varchar, TrabajadorFin varchar, Ano int)
    returns table ("Meses" varchar, "Afecto" double precision, "Impuesto" double precision, "Impo" double precision,
                   "Factor" double precision) language sql as $$
    select uFn_NombreMes(l.Mes), sum(l.TotalAfectaImpuesto)::double precision,
           sum(l.ImpuestoUnico + l.Impuesto)::double precision, sum(l.TotalRenta)::double precision, coalesce(f.Factor, 1)
    from Liquida l
    left join FactorIPC f on f.Mes = l.Mes
    where l.IdNumero = $1 and uFn_EnRango(l.IdTrabajador, $2, $3)
    group by l.Mes, f.Factor
    order by l.Mes $$;

-- Un registro por trabajador (por RUT) y mes; columnas (2) a (14) del certificado, actualizadas por el factor del mes
create function uSp_Certificados(idNumero varchar, TrabajadorIni int, TrabajadorFin int, MesIni smallint, MesFin smallint,
        Periodo int)
    returns table ("NombreMes" varchar, "rut" int, "mes" int, "Digito" varchar, "Nombre" varchar, "Rutt" int,
                   "Digito1" varchar, "IdNumero" varchar, "Mes1" smallint, "IdTrabajador" varchar, "DiasTrabajados" smallint,
                   "SueldoBaseBruto" int, "SueldoBase" int, "Movilizacion" int, "Colacion" int, "Gratificacion" int,
                   "Horas_Extras" int, "TopeRenta" int, "TotalRenta" int, "TotalAfectaImpuesto" int, "TotalCargas" int,
                   "TotalInvalidez" int, "TotalMaternales" int, "TotalRetroactivas" int, "TotalHaberes" int,
                   "CotizacionAfp" int, "CotizacionApv" int, "TotalApv" int, "CuentaAhorro" int, "Ley19404AfpT" int,
                   "Ley19404AfpE" int, "SeguroIndemnizacion" int, "CotizacionSalud" int, "AdicionalIsapre" int,
                   "Ley18566" int, "TramoImp" double precision, "ImpuestoUnico" int, "TotalLeyes" int, "TotalPrevision" int,
                   "SeguroCesantiaT" int, "SeguroCesantiaE" int, "ImpoSeguroC" int, "ServicioIsapre" int,
                   "DescuentoCcaf" int, "TotalDescuento" int, "Liquido" int, "SobreGiro" int, "IdUser" varchar,
                   "TopeRentaInp" int, "idTrabajador1" varchar, "TNombre" varchar, "TRut" varchar, "Mes2" smallint,
                   "FactorIPC" double precision, "ImptUHaber" int, "RenAfeImptoAct" double precision,
                   "ImptoUniAct" double precision, "ImpTotal" int, "TopeRentaAct" double precision,
                   "ColumnaCertificado7" double precision, "ColumnaCertificado8" double precision, "Sexo" boolean,
                   "ColumnaCertificado2" int, "ColumnaCertificado3" int, "RentasExentas" int,
                   "RentasExentasAct" double precision) language sql as $$
    select uFn_NombreMes(l.Mes), t.Rut, l.Mes::int, t.Dv, t.NombreCompleto, t.Rut, t.Dv, l.IdNumero, l.Mes, l.IdTrabajador,
           l.DiasTrabajados, l.SueldoBaseBruto, l.SueldoBase, l.Movilizacion, l.Colacion, l.Gratificacion, l.Horas_Extras,
           l.TopeRenta, l.TotalRenta, l.TotalAfectaImpuesto, l.TotalCargas, l.TotalInvalidez, l.TotalMaternales,
           l.TotalRetroactivas, l.TotalHaberes, l.CotizacionAfp, l.CotizacionApv, l.TotalApv, l.CuentaAhorro,
           l.Ley19404AfpT, l.Ley19404AfpE, l.SeguroIndemnizacion, l.CotizacionSalud, l.AdicionalIsapre, l.Ley18566,
           l.TramoImp, l.ImpuestoUnico, l.TotalLeyes, l.TotalPrevision, l.SeguroCesantiaT, l.SeguroCesantiaE,
           l.ImpoSeguroC, l.ServicioIsapre, l.DescuentoCcaf, l.TotalDescuento, l.Liquido, l.SobreGiro, l.IdUser,
           l.TopeRentaInp, l.IdTrabajador, t.NombreCompleto, (t.Rut || '-' || t.Dv)::varchar, l.Mes, x.Factor,
           l.Impuesto, l.TotalAfectaImpuesto * x.Factor, (l.ImpuestoUnico + l.Impuesto) * x.Factor,
           l.ImpuestoUnico + l.Impuesto, l.TopeRenta * x.Factor, l.TotalAfectaImpuesto * x.Factor,
           (l.ImpuestoUnico + l.Impuesto) * x.Factor, t.Sexo, l.TotalAfectaImpuesto + l.TotalLeyes, l.TotalLeyes,
           l.TotalHaberes - l.TotalRenta, (l.TotalHaberes - l.TotalRenta) * x.Factor
    from Liquida l
    join TrabajadorListado t on t.IdNumero = l.IdNumero and t.Mes = l.Mes and t.IdTrabajador = l.IdTrabajador
    left join FactorIPC f on f.Mes = l.Mes
    cross join lateral (select coalesce(f.Factor, 1) as Factor) x
    where l.IdNumero = $1 and (t.Rut between $2 and $3) and (l.Mes between $4 and $5)
    order by t.Rut, l.Mes $$;

-- TipoInforme 1: por haber, trabajador y mes; 2: por haber y mes, sumado sobre los trabajadores
create function uSp_ListadoAnualHaberTrabajador(idNumero varchar, idTrabajadorDesde varchar, idTrabajadorHasta varchar,
        TipoInforme int, idHaberDesde varchar, idHaberHasta varchar, MesDesde int, MesHasta int)
    returns table ("IdHaber" varchar, "NombreHaber" varchar, "IdTrabajador" varchar, "NombreTrabajador" varchar,
                   "Mes" varchar, "Monto" double precision) language sql as $$
    select d.IdHaber, coalesce(h.Nombre, '')::varchar, x.IdTrabajador, x.Nombre, uFn_NombreMes(d.Mes), sum(d.Total)
    from LiquidaDetalle d
    join TrabajadorListado t on t.IdNumero = d.IdNumero and t.Mes = d.Mes and t.IdTrabajador = d.IdTrabajador
    left join Haber h on h.IdNumero = d.IdNumero and h.IdHaber = d.IdHaber
    cross join lateral (select case when $4 = 1 then d.IdTrabajador else '' end::varchar as IdTrabajador,
                               case when $4 = 1 then t.NombreCompleto else '' end::varchar as Nombre) x
    where d.IdNumero = $1 and d.Tipo = 'H' and uFn_EnRango(d.IdTrabajador, $2, $3) and uFn_EnRango(d.IdHaber, $5, $6)
      and ($7 is null or d.Mes >= $7) and ($8 is null or d.Mes <= $8)
    group by d.IdHaber, h.Nombre, x.IdTrabajador, x.Nombre, d.Mes
    order by d.IdHaber, x.IdTrabajador, d.Mes $$;
--endregion

--region VACACIONES
-- Un registro por trabajador: su ultimo feriado (Cant_dias -1 si no hay) y lo pendiente del año, el anterior y los previos
create function Usp_ListadoVacacionesPendientes(idNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar,
        idTrabajadorIni varchar, idTrabajadorFin varchar, UnidadIni varchar, UnidadFin varchar, CentroIni varchar,
        CentroFin varchar, Tipo int, Fecha timestamp, AnoTope int)
    returns table ("IdTrabajador" varchar, "Rut" int, "Digito" varchar, "Nombre" varchar, "FechaIng" timestamp,
                   "TipoContrato" varchar, "CalculoSueldo" varchar, "FechaTermino" timestamp, "Fecha_desde" timestamp,
                   "Fecha_hasta" timestamp, "Cant_dias" double precision, "AnoAnt2" double precision,
                   "AnoAnt" double precision, "AnoAct" double precision, "NombreUni" varchar, "NombreCen" varchar)
    language sql as $$
    select t.IdTrabajador, t.Rut, t.Dv, t.NombreCompleto, t.FecIng, coalesce(t.TipoContrato::varchar, ''),
           (case when t.CalculoSueldo then 'S' else 'N' end)::varchar, t.FechaTermino, v.Fecha_desde, v.Fecha_hasta,
           coalesce(v.Cant_dias, -1),
           (select coalesce(sum(s.DiasHabiles + s.DiasProgreso), 0) from VacacionesSaldo s
            where s.IdNumero = t.IdNumero and s.IdTrabajador = t.IdTrabajador and s.Periodo <= $13 - 2),
           (select coalesce(sum(s.DiasHabiles + s.DiasProgreso), 0) from VacacionesSaldo s
            where s.IdNumero = t.IdNumero and s.IdTrabajador = t.IdTrabajador and s.Periodo = $13 - 1),
           (select coalesce(sum(s.DiasHabiles + s.DiasProgreso), 0) from VacacionesSaldo s
            where s.IdNumero = t.IdNumero and s.IdTrabajador = t.IdTrabajador and s.Periodo = $13),
           t.NombreUni, t.NombreCen
    from TrabajadorListado t
    left join lateral (select * from Vacaciones v where v.IdNumero = t.IdNumero and v.IdTrabajador = t.IdTrabajador
                       order by v.Fecha_desde desc limit 1) v on true
    where t.IdNumero = $1 and t.Mes = $2 and uFn_EnRango(t.idSucursal, $3, $4) and uFn_EnRango(t.IdTrabajador, $5, $6)
      and uFn_EnRango(t.IdUnidad, $7, $8) and uFn_EnRango(t.idCentro, $9, $10)
    order by t.IdUnidad, t.idCentro, t.IdTrabajador $$;

-- Un registro por trabajador: dias pendientes hasta el año, inhabiles si el feriado empezara tras FechaProv, y su costo
create function Usp_ListadoProvisionVacaciones(idNumero varchar, Mes int, idSucursalIni varchar, idSucursalFin varchar,
        idTrabajadorIni varchar, idTrabajadorFin varchar, UnidadIni varchar, UnidadFin varchar, CentroIni varchar,
        CentroFin varchar, Tipo int, Fecha timestamp, FechaProv timestamp, Ano int)
    returns table ("IdTrabajador" varchar, "Rut" int, "Digito" varchar, "Nombre" varchar, "FechaIng" timestamp,
                   "TipoContrato" varchar, "CalculoSueldo" varchar, "FechaTermino" timestamp,
                   "TotDiaDevHab" double precision, "TotDiasDevInh" double precision, "TotSueldo" double precision,
                   "TotalProvision" double precision, "NombreUni" varchar, "NombreCen" varchar) language sql as $$
    select t.IdTrabajador, t.Rut, t.Dv, t.NombreCompleto, t.FecIng, coalesce(t.TipoContrato::varchar, ''),
           (case when t.CalculoSueldo then 'S' else 'N' end)::varchar, t.FechaTermino, d.Habiles, d.Inhabiles,
           coalesce(t.SueldoBase, 0)::double precision, coalesce(t.SueldoBase, 0) / 30.0 * (d.Habiles + d.Inhabiles),
           t.NombreUni, t.NombreCen
    from TrabajadorListado t
    cross join lateral (select coalesce(sum(s.DiasHabiles + s.DiasProgreso), 0) as Habiles from VacacionesSaldo s
                        where s.IdNumero = t.IdNumero and s.IdTrabajador = t.IdTrabajador and s.Periodo <= $14) h
    cross join lateral (select h.Habiles, uFn_DiasInhabiles($13, h.Habiles) as Inhabiles) d
    where t.IdNumero = $1 and t.Mes = $2 and uFn_EnRango(t.idSucursal, $3, $4) and uFn_EnRango(t.IdTrabajador, $5, $6)
      and uFn_EnRango(t.IdUnidad, $7, $8) and uFn_EnRango(t.idCentro, $9, $10)
    order by t.IdUnidad, t.idCentro, t.IdTrabajador $$;

-- Detalle: los feriados tomados por el trabajador; resumen: sus dias pendientes por periodo
create function Usp_ListadoVacacionesWeb(idNumero varchar, Mes int, idTrabajador varchar, Detalle boolean)
    returns table ("Periodo" int, "Fecha_desde" timestamp, "Fecha_hasta" timestamp, "Cant_Dias" double precision,
                   "DiasHabiles" double precision, "DiasProgreso" double precision, "NombreUnidad" varchar,
                   "FechaIngreso" timestamp) language sql as $$
    select x.Periodo, x.Fecha_desde, x.Fecha_hasta, x.Cant_Dias, x.DiasHabiles, x.DiasProgreso, t.NombreUni, t.FecIng
    from TrabajadorListado t
    join (select IdNumero, IdTrabajador, null::int as Periodo, Fecha_desde, Fecha_hasta, Cant_dias as Cant_Dias,
                 null::double precision as DiasHabiles, null::double precision as DiasProgreso
          from Vacaciones where $4
          union all
          select IdNumero, IdTrabajador, Periodo, null, null, null, DiasHabiles, DiasProgreso
          from VacacionesSaldo where not $4) x on x.IdNumero = t.IdNumero and x.IdTrabajador = t.IdTrabajador
    where t.IdNumero = $1 and t.Mes = $2 and t.IdTrabajador = $3
    order by x.Periodo, x.Fecha_desde $$;
--endregion
