#!/usr/bin/env bash
# Makes the library's database afresh: starts the PostgreSQL cluster 15/main when it is down,
# (re)creates the role and the database named by PGUSER/PGPASSWORD/PGDATABASE (owner of the
# database, password login over TCP; a role that still owns objects in another database is kept
# and gets the password anew) and loads into it, as that role, the stand-ins' scripts
# stubs/*/*.sql and then every db/*.sql in name order.
# Run as root. Settings: PGHOST, PGPORT, PGUSER, PGPASSWORD, PGDATABASE (defaults localhost,
# 5432, kdf, kdf, kdf).
set -euo pipefail

export PGHOST="${PGHOST:-localhost}" PGPORT="${PGPORT:-5432}" PGUSER="${PGUSER:-kdf}" \
	PGPASSWORD="${PGPASSWORD:-kdf}" PGDATABASE="${PGDATABASE:-kdf}"
dir="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"

if [ "$PGUSER" = postgres ]; then
	echo "setup.sh: PGUSER must name the library's own role, not postgres" >&2
	exit 1
fi

if ! pg_ctlcluster 15 main status >/dev/null 2>&1; then
	pg_ctlcluster 15 main start
fi
for _ in $(seq 1 30); do
	pg_isready -q -h "$PGHOST" -p "$PGPORT" && break
	sleep 1
done
pg_isready -h "$PGHOST" -p "$PGPORT"

# As the superuser over the local socket (peer login); names and password go in as psql variables.
cd /
runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -h /var/run/postgresql -p "$PGPORT" -U postgres -d postgres \
	-v role="$PGUSER" -v pw="$PGPASSWORD" -v db="$PGDATABASE" <<'SQL'
DROP DATABASE IF EXISTS :"db" WITH (FORCE);
SET setup.role TO :'role';
SET setup.pw TO :'pw';
DO $$
DECLARE
	r text := current_setting('setup.role');
BEGIN
	BEGIN
		EXECUTE format('DROP ROLE IF EXISTS %I', r);
	EXCEPTION WHEN dependent_objects_still_exist THEN
		RAISE NOTICE 'role % still owns objects in other databases: kept, its password set anew', r;
	END;
	EXECUTE format(CASE WHEN EXISTS (SELECT 1 FROM pg_roles WHERE rolname = r)
		THEN 'ALTER ROLE %I LOGIN PASSWORD %L' ELSE 'CREATE ROLE %I LOGIN PASSWORD %L' END,
		r, current_setting('setup.pw'));
END
$$;
CREATE DATABASE :"db" OWNER :"role";
SQL

# As the role over TCP with its password: the stand-ins' own tables (stubs/*/*.sql) first, then
# db/*.sql in name order. Function bodies are checked when called, not when made (as pg_dump does).
for f in "$dir"/../stubs/*/*.sql "$dir"/*.sql; do
	[ -e "$f" ] || continue
	echo "loading ${f#"$dir"/}"
	PGOPTIONS="-c check_function_bodies=off" \
		psql -X -q -v ON_ERROR_STOP=1 -h "$PGHOST" -p "$PGPORT" -U "$PGUSER" -d "$PGDATABASE" -f "$f"
done
