#!/usr/bin/env bash
# Stand-in for the maker's server (a MySQL database on the maker's host): starts MariaDB on
# loopback (127.0.0.1:3306) unless it runs already, and loads the server's schema (schema.sql),
# whose access view never yields a row. Needs root; run again, it keeps what is there.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    install -d -o mysql -g mysql /run/mysqld
    [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql >/dev/null
    setsid mariadbd --user=mysql --bind-address=127.0.0.1 --port=3306 </dev/null >/tmp/webexternalki-server.log 2>&1 &
    for _ in $(seq 100); do
        mariadb-admin ping --silent >/dev/null 2>&1 && break
        sleep 0.1
    done
fi
mariadb < "$here/schema.sql"
