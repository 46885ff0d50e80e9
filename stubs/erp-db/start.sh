#!/usr/bin/env bash
# Stand-in for the ERP's Oracle database: a MariaDB server (Debian's mariadb-server) on
# 127.0.0.1:1521 with its own data folder, holding database ERPDB (login erp / erp) made from
# schema.sql. The program's client stand-in switches each connection to sql_mode=ORACLE.
# Each run starts from an empty database.
set -e
here=$(cd "$(dirname "$0")" && pwd)
data="$here/data"
sql() { mariadb --no-defaults --socket="$data/mysqld.sock" -uroot "$@"; }

if ! [ -S "$data/mysqld.sock" ] || ! sql -e 'select 1' >/dev/null 2>&1; then
  rm -rf "$data"
  mkdir -p "$data"
  mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$data/db" --auth-root-authentication-method=socket >"$data/install.log" 2>&1
  (mariadbd --no-defaults --user="$(id -un)" --datadir="$data/db" --socket="$data/mysqld.sock" \
     --pid-file="$data/mysqld.pid" --log-error="$data/error.log" \
     --bind-address=127.0.0.1 --port=1521 --skip-name-resolve --lower-case-table-names=1 \
     --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci </dev/null >/dev/null 2>&1 &)
  for i in $(seq 60); do sql -e 'select 1' >/dev/null 2>&1 && break; sleep 1; done
  sql -e 'select 1' >/dev/null || { tail -n 5 "$data/error.log"; exit 1; }
fi

sql <<SQL
drop database if exists ERPDB;
create database ERPDB;
create or replace user 'erp'@'%' identified by 'erp';
grant all on ERPDB.* to 'erp'@'%';
SQL
sql ERPDB < "$here/schema.sql"
echo "ERP database stand-in: 127.0.0.1:1521, database ERPDB, login erp"
