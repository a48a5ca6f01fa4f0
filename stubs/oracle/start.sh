#!/bin/sh
# Stand-in for the Oracle server: starts PostgreSQL, makes role and database spock, loads Oracle's dictionary views.
set -e
cd "$(dirname "$0")"
service postgresql start
as_postgres() { su postgres -c "psql -tAc \"$1\"" </dev/null; }
[ "$(as_postgres "SELECT 1 FROM pg_roles WHERE rolname = 'spock'")" = 1 ] || as_postgres "CREATE ROLE spock LOGIN PASSWORD 'spock'"
[ "$(as_postgres "SELECT 1 FROM pg_database WHERE datname = 'spock'")" = 1 ] || as_postgres "CREATE DATABASE spock OWNER spock"
PGPASSWORD=spock psql -q -h localhost -U spock -d spock -f dictionary.sql
