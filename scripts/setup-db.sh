#!/bin/bash
# Installs and starts MariaDB, lets root log in with the password of DBGenerics' connection string,
# and loads the mrdc-web schema. It can run again and again.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! dpkg -s mariadb-server >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mysqladmin ping >/dev/null 2>&1; then
    service mariadb start
fi

# The password must match the connection string in src/DB/DBGenerics.cs.
mysql -e "ALTER USER root@localhost IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('YOUR_DB_PASSWORD')"
mysql < src/DB/mrdc-web.sql
