#!/usr/bin/env bash
# ./run.sh test   installs and starts MariaDB when missing, starts the stand-ins, builds and runs every test
# ./run.sh start  MariaDB with the schema in database tallatia, the stand-ins, then the program on http://127.0.0.1:5080
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mysqld_safe >/dev/null; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mysqladmin ping --silent 2>/dev/null; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe --user=mysql >/dev/null 2>&1 &)
    for _ in $(seq 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
mysql -e "CREATE USER IF NOT EXISTS 'tallatia'@'localhost' IDENTIFIED BY 'tallatia';
          CREATE USER IF NOT EXISTS 'tallatia'@'127.0.0.1' IDENTIFIED BY 'tallatia';
          GRANT ALL ON *.* TO 'tallatia'@'localhost'; GRANT ALL ON *.* TO 'tallatia'@'127.0.0.1';"

# The stand-ins: push server on 5081, licence server on 5082.
stand_in() { (exec 3<>"/dev/tcp/127.0.0.1/$2") 2>/dev/null || (python3 "stubs/$1" "$2" >/dev/null 2>&1 &); }
stand_in push_sunucusu.py 5081
stand_in lisans_sunucusu.py 5082
sleep 1

case "${1:-test}" in
    test)
        dotnet test tests/TallaTia.Tests ;;
    start)
        mysql -e "CREATE DATABASE IF NOT EXISTS tallatia"
        cat src/Sql/*.sql | mysql tallatia
        Firebase__Url=http://127.0.0.1:5081 LisansServisAdresi=http://127.0.0.1:5082/WebLisansService.asmx \
            exec dotnet run --project src --urls http://127.0.0.1:5080 ;;
esac
