# Shared by test.sh and run.sh: installs the Debian packages the project needs when one is
# missing, and builds the solution.
# stubs/gocr holds the gocr.exe that Anpr.RunOcr2 starts.
export PATH="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/stubs/gocr:$PATH"
PACKAGES="mono-devel libmono-system-windows-forms4.0-cil libgdiplus xvfb xauth gocr libmono-sqlite4.0-cil sqlite3 libopencv-core406"

ensure_packages() {
    local missing=""
    for p in $PACKAGES; do
        dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "install ok installed" || missing="$missing $p"
    done
    if [ -n "$missing" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
    fi
}

build_all() {
    dotnet build All.sln -nologo -v q "$@"
}

# Runs a command under Xvfb when there is no display.
with_display() {
    if [ -n "$DISPLAY" ]; then
        "$@"
    else
        xvfb-run -a -s "-screen 0 1280x1024x24" "$@"
    fi
}

# Windows always has HKCU\Control Panel\Desktop with its ScreenSaveActive value, and CameraNetwork
# reads it at start; Mono's emulated registry has it only once something creates it.
ensure_desktop_key() {
    local key="$HOME/.mono/registry/CurrentUser/control panel/desktop"
    if [ ! -f "$key/values.xml" ]; then
        mkdir -p "$key"
        printf '<values>\n<value name="ScreenSaveActive"\ntype="string">1</value>\n</values>\n' > "$key/values.xml"
    fi
}
