#!/bin/bash
# Builds the solution, starts a PostgreSQL/PostGIS cluster of its own on 127.0.0.1, runs the
# tests under Xvfb and stops the cluster again.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build DataModule.slnx -v q -nologo

PGBIN=/usr/lib/postgresql/15/bin
PGPORT_TEST=${PGPORT_TEST:-54329}
PGDIR=$(mktemp -d /tmp/datamodule-pg.XXXXXX)
as_pg() { if [ "$(id -u)" = 0 ]; then su postgres -c "$*"; else bash -c "$*"; fi; }
[ "$(id -u)" = 0 ] && chown postgres "$PGDIR"
as_pg "$PGBIN/initdb -D $PGDIR/data -A trust -U postgres" >/dev/null
as_pg "$PGBIN/pg_ctl -D $PGDIR/data -o \"-k $PGDIR -p $PGPORT_TEST -c listen_addresses=127.0.0.1\" -l $PGDIR/log -w start" >/dev/null
trap 'as_pg "$PGBIN/pg_ctl -D $PGDIR/data -m fast stop" >/dev/null; rm -rf "$PGDIR"' EXIT

export DATAMODULE_PGHOST=127.0.0.1 DATAMODULE_PGPORT=$PGPORT_TEST
# A zone off UTC, so that a date shifted by the machine's zone shows in the tests.
export TZ=Europe/Berlin
xvfb-run -a dotnet test DataModule.slnx --no-build --blame-hang-timeout 5m "$@"
