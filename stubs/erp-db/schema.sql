-- Stand-in for the ERP database objects that the program reads and writes (an Oracle database in
-- production), with only the columns that its SQL names. No rows: tests and tries insert their own.

-- Batch heads and lines: the program writes rn / guid_exp of the tables and reads the views.
create table YPEGISSOREESTRH (
  rn bigint primary key,
  jur_pers bigint,
  jurpersons_code varchar(40),
  period_from date,
  period_to date,
  status_export int,
  cnt_in decimal(15,2),
  sum_in decimal(15,2),
  dateexport date,
  guid_exp varchar(40)
);

create table YPEGISSOREESTRS (
  rn bigint primary key,
  prn bigint not null,
  ypegissosumm bigint,
  datefact date,
  cnt_kmp decimal(15,2),
  guid_exp varchar(40)
);

create view V_YPEGISSOREESTRH as
select rn as nrn, jur_pers as njur_pers, jurpersons_code as sjurpersons_code,
       period_from as dperiod_from, period_to as dperiod_to, status_export as nstatus_export,
       cnt_in as ncnt_in, sum_in as nsum_in, dateexport as ddateexport, guid_exp as sguid_exp
  from YPEGISSOREESTRH;

create view V_YPEGISSOREESTRS as
select rn as nrn, prn as nprn, ypegissosumm as nypegissosumm, datefact as ddatefact,
       cnt_kmp as ncnt_kmp, guid_exp as sguid_exp
  from YPEGISSOREESTRS;

-- Organisations
create table V_AGNLIST (rn bigint primary key, agnabbr varchar(40), agnname varchar(240),
  agnidnumb varchar(20), sreason_code varchar(20));
create table V_JURPERSONS (nrn bigint primary key, nagent bigint);

-- Payments, orders and the measure of support
create table V_YPEGISSOSUMM (nrn bigint primary key, nypegissoorder bigint);
create table V_YPEGISSOORDER (nrn bigint primary key, nprn bigint, ddateorder date, nypegissodictspm bigint);
create table V_YPEGISSODICTSPM (nrn bigint primary key, sguidid varchar(40), scodeid varchar(40));

-- Grounds persons (nprn: the receiver) and receivers, with their identity document
create table V_YPEGISSOREASON (nrn bigint primary key, nprn bigint, ssurname varchar(80),
  sfirstname varchar(80), ssecondname varchar(80), ddatebirth date, nsex int, ssnils varchar(20),
  npersdoctype bigint, dpersdoc_date date, spersdoc_who varchar(240), spersdoc_series varchar(20),
  spersdoc_number varchar(20));
create table V_YPEGISSORECIP like V_YPEGISSOREASON;
create table V_AGNPASSTYPE (nrn bigint primary key, sgni_code varchar(10));

-- Oracle's trunc(date): the date without its time
create function trunc(d datetime) returns date deterministic return date(d);
