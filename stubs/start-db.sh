#!/usr/bin/env bash
# Stand-in for the Connection server: starts Debian's local PostgreSQL cluster, creates the login
# and database that src/App.config names, and loads connection_db.sql. Run as root; safe to run twice.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
read -r version cluster status <<<"$(pg_lsclusters -h | awk 'NR==1 {print $1, $2, $4}')"
[ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start
as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtA $*"; }
[ -n "$(as_postgres "-c \"SELECT 1 FROM pg_roles WHERE rolname = 'bulkuser'\"")" ] ||
    as_postgres "-c \"CREATE ROLE bulkuser LOGIN PASSWORD 'bulkuser'\""
[ -n "$(as_postgres "-c \"SELECT 1 FROM pg_database WHERE datname = 'connectiondb'\"")" ] ||
    as_postgres "-c \"CREATE DATABASE connectiondb OWNER bulkuser\""
PGPASSWORD=bulkuser psql -v ON_ERROR_STOP=1 -q -h localhost -U bulkuser -d connectiondb -f "$here/connection_db.sql"
