#!/bin/sh
# Sets up the stand-ins for the Windows side of dapconf's status page (see README):
#  - the programs dapconf launches: standin.c built once and copied as <program>/tools/dhcpsrv.exe,
#    DiagMonitor.exe, iexplore.exe, 3CTftpSvc.exe and cds.dll (the paths dapconf.exe.config names), and as
#    <program>/tools/path/rundll32.exe, explorer.exe, iisreset and netsh (the firewall tool), which dapconf finds on PATH (put that
#    folder first in PATH), and as aspnet_regiis.exe in Mono's runtime folder when it is writable;
#  - the services: one file "Status=Stopped" per installed service (DAP-DDS, DAP-PCR, FWU, 3CTftpSvc,
#    IISADMIN) in $DAPCONF_SERVICES (default /tmp/dapconf-services), where stubs/ServiceProcess keeps
#    their state; an existing file keeps its state. TFTPD (the Windows TFTP server) is not installed;
#  - the FWU service's settings files FWU.Service.exe.config and FWUSettings.config in <program>, and the
#    3Com TFTP server's folder <program>/tftp, where Activate puts its 3CTftpSvc.ini (dapconf.exe.config's FileTftpIni).
# Usage: stubs/bin/setup.sh <dapconf's folder>. Needs a C compiler (cc).
set -e
program=$(cd "$1" && pwd)
mkdir -p "$program/tools/path" "$program/tftp"
cc -std=c99 -o "$program/tools/standin" "$(dirname "$0")/standin.c"
for name in dhcpsrv.exe DiagMonitor.exe iexplore.exe 3CTftpSvc.exe cds.dll; do
  cp "$program/tools/standin" "$program/tools/$name"
done
for name in rundll32.exe explorer.exe iisreset netsh; do
  cp "$program/tools/standin" "$program/tools/path/$name"
done
runtime=/usr/lib/mono/4.5
if [ -w "$runtime" ] && [ ! -e "$runtime/aspnet_regiis.exe" ]; then
  cp "$program/tools/standin" "$runtime/aspnet_regiis.exe"
fi
# The FWU service's own settings files, as its installer leaves them in dapconf's folder (a save points the
# service at the system's FWUSettings.config).
[ -e "$program/FWU.Service.exe.config" ] || printf '<?xml version="1.0" encoding="utf-8"?>\n<configuration>\n  <appSettings file="FWUSettings.config" />\n</configuration>\n' > "$program/FWU.Service.exe.config"
[ -e "$program/FWUSettings.config" ] || printf '<?xml version="1.0" encoding="utf-8"?>\n<appSettings>\n  <add key="FwuApiPort" value="5010" />\n</appSettings>\n' > "$program/FWUSettings.config"
services=${DAPCONF_SERVICES:-/tmp/dapconf-services}
mkdir -p "$services"
for name in DAP-DDS DAP-PCR FWU 3CTftpSvc IISADMIN; do
  [ -e "$services/$name" ] || echo "Status=Stopped" > "$services/$name"
done
