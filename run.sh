#!/usr/bin/env bash
# The suite's commands: setup, test, and one start command a program.
set -e
cd "$(dirname "$0")"
top=$(pwd)
export MONO_IOMAP=all
export TEMP="${TEMP:-${TMPDIR:-/tmp}}"
export TMP="${TMP:-$TEMP}"

export SERVICE_TABLE="${SERVICE_TABLE:-$HOME/.mono/services}"
# install_service NAME EXE LOCK: the service's line in the service manager stand-in's table (stubs/WinServiceManager)
install_service() {
  mkdir -p "$(dirname "$SERVICE_TABLE")"; touch "$SERVICE_TABLE"
  { grep -v "^$1"$'\t' "$SERVICE_TABLE" || true; printf '%s\t%s\t%s\n' "$1" "$2" "$3"; } > "$SERVICE_TABLE.new"
  mv "$SERVICE_TABLE.new" "$SERVICE_TABLE"
}

# The stand-in printer's scheduler (CUPS) runs, started as a daemon where it does not
cups_up() {
  LC_ALL=C lpstat -r | grep -q "is running" || cupsd
}

runner() {
  ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
}

case "${1:-}" in
  setup)
    pkgs="mono-devel libgdiplus xvfb xauth libmono-sqlite4.0-cil sqlite3 mono-4.0-service cups printer-driver-cups-pdf"
    missing=""
    for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
    if [ -n "$missing" ]; then
      apt-get update -qq
      DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
    fi
    # A Windows host always has HKLM\SOFTWARE; Mono's machine registry starts empty.
    mkdir -p /etc/mono/registry/LocalMachine/software
    # Acrobat and Excel stand-ins (stubs/Interop.Acrobat, stubs/Interop.Excel): their ProgIDs as installing them
    # registers them, HKCR\<ProgID>\CLSID.
    for p in AcroExch.App:5C0F7A3E-9B0D-4F7E-8E51-3A6C2D1B7E01 AcroExch.AVDoc:5C0F7A3E-9B0D-4F7E-8E51-3A6C2D1B7E02 AcroExch.PDDoc:5C0F7A3E-9B0D-4F7E-8E51-3A6C2D1B7E03 Excel.Application:58E0653E-C543-49FD-89E1-C9FCAB4613CA; do
      d=/etc/mono/registry/ClassesRoot/$(echo "${p%%:*}" | tr A-Z a-z)/clsid
      mkdir -p "$d"
      printf '<values>\n<value name=""\ntype="string">{%s}</value>\n</values>\n' "${p#*:}" > "$d/values.xml"
    done
    # The printer: CUPS's PDF printer, made the default; it writes each job as a PDF file (root's into /root/PDF).
    cups_up
    lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E
    lpadmin -d PDF
    ;;
  build)
    dotnet build Evnevia.sln -v q -nologo
    ;;
  test)
    dotnet build Evnevia.sln -v q -nologo
    out=tests/Evnevia.Tests/bin/Debug
    shift
    xvfb-run -a -s "-screen 0 1280x1024x24" mono "$(runner)" "$out/Evnevia.Tests.dll" -noshadow -parallel none "$@" | tee /tmp/evnevia-tests.log
    status=${PIPESTATUS[0]}
    totals=$(grep -E "^\s*=== TEST EXECUTION SUMMARY|Total: " /tmp/evnevia-tests.log | tail -1)
    passed=$(echo "$totals" | sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \3 \4/p')
    if [ -n "$passed" ]; then
      set -- $passed
      echo "$(( $1 - $2 - $3 )) passed, $2 failed"
    fi
    exit $status
    ;;
  wmssvc)
    # Evnevia.WMSSVC under mono-service; stop it with: kill $(cat /tmp/Evnevia.WMSSVC.lock)  (runs OnStop)
    b=035_EvneviaWMSSVC/bin/Debug
    [ -f "$b/Evnevia.WMSSVC.exe" ] || dotnet build 035_EvneviaWMSSVC -v q -nologo
    mkdir -p /tmp/evnevia-wms/schemas "$b/Log"
    cp -r sample/schemas/. /tmp/evnevia-wms/schemas/
    [ -s "$b/Log/LoggerDB.db" ] || sqlite3 "$b/Log/LoggerDB.db" < "$b/LoggerDb.sql"
    install_service Evnevia.WMSSVC "$top/$b/Evnevia.WMSSVC.exe" /tmp/Evnevia.WMSSVC.lock
    shift
    exec mono-service -d:"$top/$b" -l:/tmp/Evnevia.WMSSVC.lock "$@" "$top/$b/Evnevia.WMSSVC.exe"
    ;;
  wmscomm)
    # Evnevia.WMSCOMM (033) under mono-service; host.exe.config publishes 025's RemoteWmsCommFactory
    # and 010's ContentDownloaderFactory on tcp://127.0.0.1:5354. Stop: kill $(cat /tmp/Evnevia.WMSCOMM.lock) (~1 min)
    dotnet build 033_EvneviaWmsComm -v q -nologo >/dev/null
    dir="$top/033_EvneviaWmsComm/bin/Debug"
    lock=/tmp/Evnevia.WMSCOMM.lock
    if [ -f "$lock" ] && kill -0 "$(cat "$lock")" 2>/dev/null; then
      echo "Evnevia.WMSCOMM runs already (pid $(cat "$lock"))"; exit 0
    fi
    rm -f "$lock"
    install_service Evnevia.WMSCOMM "$dir/Evnevia.WmsComm.exe" "$lock"
    mono-service -d:"$dir" -l:"$lock" -m:Evnevia.WMSCOMM "$dir/Evnevia.WmsComm.exe"
    for i in $(seq 1 100); do
      if (exec 3<>/dev/tcp/127.0.0.1/5354) 2>/dev/null; then
        echo "Evnevia.WMSCOMM serves on tcp://127.0.0.1:5354 (pid $(cat "$lock"))"; exit 0
      fi
      sleep 0.2
    done
    echo "Evnevia.WMSCOMM did not start; see $dir/Log/Evnevia.WmsComm.log" >&2; exit 1
    ;;
  wmsadmin)
    # The WMS administrator (032) on Evnevia.WMSSVC's config, found through the service manager stand-in
    b=032_Evnevia/bin/Debug
    [ -f "$b/Evnevia.WmsAdmin.exe" ] || dotnet build 032_Evnevia -v q -nologo
    cd "$b"
    shift
    exec mono Evnevia.WmsAdmin.exe "$@"
    ;;
  wmsmonitor)
    # The remote monitor (034); it reads the variable Temp, which Linux tells apart from TEMP
    b=034_EvneviaWmsMonitor/bin/Debug
    [ -f "$b/Evnevia.WmsMonitor.exe" ] || dotnet build 034_EvneviaWmsMonitor -v q -nologo
    cd "$b"
    export Temp="${Temp:-$TEMP}"
    shift
    exec mono Evnevia.WmsMonitor.exe "$@"
    ;;
  composer)
    # Evnevia.Composer (017); its settings live in HKLM\SOFTWARE\EVNEVIAComposer, whose first start is given
    # the sample schema folder
    cups_up
    dotnet build 017_EvneviaComposer -v q -nologo >/dev/null
    k=/etc/mono/registry/LocalMachine/software/evneviacomposer
    [ -f "$k/values.xml" ] || { mkdir -p "$k"; printf '<values>\n<value name="SchemaRootFolder"\ntype="string">%s</value>\n</values>\n' "$top/sample/schemas" > "$k/values.xml"; }
    cd 017_EvneviaComposer/bin/Debug
    shift
    exec mono Evnevia.Composer.exe "$@"
    ;;
  reader)
    # Evnevia.Reader (024); its settings live in HKLM\SOFTWARE\EVNEVIAReader, whose first start is given the
    # sample schema folder (and the empty agent code that Custom Information asks for)
    cups_up
    dotnet build 024_EvneviaReader -v q -nologo >/dev/null
    k=/etc/mono/registry/LocalMachine/software/evneviareader
    [ -f "$k/values.xml" ] || { mkdir -p "$k"; printf '<values>\n<value name="AgentCode"\ntype="string"></value>\n<value name="CountryCode"\ntype="string">HK</value>\n<value name="SchemaRootFolder"\ntype="string">%s</value>\n</values>\n' "$top/sample/schemas" > "$k/values.xml"; }
    cd 024_EvneviaReader/bin/Debug
    shift
    exec mono Evnevia.Reader.exe "$@"
    ;;
  *)
    echo "usage: bash run.sh setup|build|test|wmssvc|wmscomm|wmsadmin|wmsmonitor|composer|reader" >&2
    exit 2
    ;;
esac
