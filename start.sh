#!/bin/bash
# Starts the site: the SQL Server stand-in on port 1433 (database Plasticadmin/database/site.db,
# made from schema.sql the first time), then the web server on port 8080.
# The admin starts at http://localhost:8080/src/AdminLogin.aspx (admin/admin).
set -e
cd "$(dirname "$0")"
dotnet build Plasticadmin.sln
dotnet stubs/SqlServerStandIn/bin/SqlServerStandIn.dll Plasticadmin/database/site.db Plasticadmin/database/schema.sql &
trap 'kill $!' EXIT
mono stubs/xsp4/bin/xsp4.exe --root Plasticadmin --port 8080
