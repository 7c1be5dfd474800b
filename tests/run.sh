#!/usr/bin/env bash
# Builds the app, the tests and the SOAP stand-in; starts a throwaway MariaDB and the stand-in on this
# machine; runs the tests under Mono; stops what it started. Last line: "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build src/WelsaZa.csproj -nologo -v q
dotnet build tests/WelsaZa.Tests/WelsaZa.Tests.csproj -nologo -v q
dotnet build stubs/SoapStandIn/SoapStandIn.csproj -nologo -v q

TMP=$(mktemp -d)
chmod 755 "$TMP" && chown mysql:mysql "$TMP"
PIDS=()
cleanup() {
  for pid in "${PIDS[@]}"; do kill "$pid" 2>/dev/null || true; done
  for pid in "${PIDS[@]}"; do wait "$pid" 2>/dev/null || true; done
  rm -rf "$TMP"
}
trap cleanup EXIT

# Throwaway MariaDB on 127.0.0.1:3306 (src/App.config), loaded with src/DAL/schema.sql
D="$TMP/db"
mariadb-install-db --user=mysql --datadir="$D" --auth-root-authentication-method=normal --skip-test-db >"$TMP/db-install.log" 2>&1
mariadbd --no-defaults --user=mysql --datadir="$D" --socket="$TMP/db.sock" --port=3306 --bind-address=127.0.0.1 \
  --pid-file="$TMP/db.pid" --skip-log-bin >"$TMP/db.log" 2>&1 &
PIDS+=($!)
for _ in $(seq 100); do mariadb-admin --socket="$TMP/db.sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.2; done
mariadb --socket="$TMP/db.sock" -uroot <<'SQL'
CREATE DATABASE welsaza CHARACTER SET utf8mb4;
CREATE USER 'welsaza'@'%' IDENTIFIED BY 'welsaza';
GRANT ALL ON welsaza.* TO 'welsaza'@'%';
SQL
mariadb --socket="$TMP/db.sock" -uroot welsaza < src/DAL/schema.sql

# SinServices and render-server stand-in on 127.0.0.1:5080 (src/App.config, src/cloudrender.ini)
export WELSAZA_QUEUE_FILE="$TMP/queue.txt"
cp stubs/SoapStandIn/queue.txt "$WELSAZA_QUEUE_FILE"
dotnet stubs/SoapStandIn/bin/Debug/net10.0/SoapStandIn.dll --urls http://127.0.0.1:5080 --QueueFile="$WELSAZA_QUEUE_FILE" >"$TMP/stub.log" 2>&1 &
PIDS+=($!)
for _ in $(seq 100); do curl -sf "http://127.0.0.1:5080/SinServices.asmx?wsdl" >/dev/null && break; sleep 0.2; done

PKGS=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# Under Mono, a System.Web.Services proxy (the render queue's dynamic call) swaps the configuration system,
# after which App.config's connection string and endpoint are no longer read: that class runs in its own process.
PASSED=0; FAILED=0; TOTAL=0
run_xunit() {
  set +e
  mono "$PKGS/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/WelsaZa.Tests/bin/Debug/net48/WelsaZa.Tests.dll -noshadow -appdomains required -parallel none "$@" | tee "$TMP/xunit.log"
  set -e
  local summary
  summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$TMP/xunit.log" | tail -1 || true)
  if [ -z "$summary" ]; then FAILED=$((FAILED + 1)); return; fi
  local t e f s
  t=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
  e=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
  f=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
  s=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
  TOTAL=$((TOTAL + t)); PASSED=$((PASSED + t - f - s)); FAILED=$((FAILED + f + e))
}
run_xunit -noclass WelsaZa.Tests.RenderQueueTests
run_xunit -class WelsaZa.Tests.RenderQueueTests

echo "$PASSED passed, $FAILED failed"
[ "$FAILED" -eq 0 ] && [ "$TOTAL" -gt 0 ]
