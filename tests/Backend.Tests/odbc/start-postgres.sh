#!/usr/bin/env bash
# Starts the PostgreSQL the ODBC connector's tests (ODBCConnectorTests) run against: a cluster
# "drareno" on 127.0.0.1:5439 with the user and database "drareno" (password "drareno"), and the
# system DSN "DrareNoODBC" in /etc/odbc.ini. Run as root; needs Debian's postgresql, unixodbc and
# odbc-postgresql. Safe to run again.
set -euo pipefail

port=5439
name=drareno
ver=$(ls /usr/lib/postgresql | sort -V | tail -1)

if ! pg_lsclusters -h | awk '{print $1 "/" $2}' | grep -qx "$ver/$name"; then
  pg_createcluster "$ver" "$name" -p "$port" >/dev/null
fi
pg_ctlcluster "$ver" "$name" status >/dev/null 2>&1 || pg_ctlcluster "$ver" "$name" start

sql() { su postgres -c "psql -q -X -v ON_ERROR_STOP=1 -p $port -d postgres -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='$name'")" = 1 ] || sql "CREATE ROLE $name LOGIN PASSWORD '$name'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname='$name'")" = 1 ] || sql "CREATE DATABASE $name OWNER $name"

dsn=$(mktemp)
cat > "$dsn" <<INI
[DrareNoODBC]
Description=DrareNo ODBC connector tests
Driver=PostgreSQL Unicode
Servername=127.0.0.1
Port=$port
Database=$name
INI
odbcinst -u -s -l -n DrareNoODBC >/dev/null 2>&1 || true
odbcinst -i -s -l -f "$dsn" >/dev/null
rm -f "$dsn"
echo "PostgreSQL $ver cluster $name on 127.0.0.1:$port, system DSN DrareNoODBC"
