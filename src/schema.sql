create table if not exists job (
    id bigserial primary key,
    stateid bigint,
    statename text,
    invocationdata text,
    arguments text,
    createdat timestamp with time zone not null,
    expireat timestamp with time zone
);

create table if not exists state (
    id bigserial primary key,
    jobid bigint not null,
    name text not null,
    reason text,
    createdat timestamp with time zone not null,
    data text
);

create table if not exists jobparameter (
    id bigserial primary key,
    jobid bigint not null,
    name text not null,
    value text,
    unique (jobid, name)
);

create table if not exists jobqueue (
    id bigserial primary key,
    jobid bigint not null,
    queue text not null,
    fetchedat timestamp with time zone,
    updatecount integer not null default 0
);

create table if not exists server (
    id text primary key,
    data text,
    lastheartbeat timestamp with time zone not null
);

create table if not exists hash (
    id bigserial primary key,
    key text not null,
    field text not null,
    value text,
    expireat timestamp with time zone,
    unique (key, field)
);

create table if not exists set (
    id bigserial primary key,
    key text not null,
    score double precision not null,
    value text not null,
    expireat timestamp with time zone,
    unique (key, value)
);

create table if not exists counter (
    id bigserial primary key,
    key text not null,
    value bigint not null,
    expireat timestamp with time zone
);
