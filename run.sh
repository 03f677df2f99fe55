#!/bin/bash
# Starts one of the programs: ./run.sh NAME [args]. Builds first when needed.
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
. "$ROOT/tools.sh"
case "$1" in
    ImageViewerDisplay) DIR=ImageViewerDisplay ;;
    WebCamCapture) DIR=WebCamCapture ;;
    FaceRecognitionPCA) DIR=FaceRecognitionPCA ;;
    ANPR2) DIR=ANPR2/src/ANPR2 ;;
    TelraVikExample) DIR=TelraVik/example ;;
    CameraNetwork) DIR=CameraNetwork; ensure_desktop_key ;;
    FaceRecognition) DIR=FaceRecognition ;;
    *) echo "usage: ./run.sh ImageViewerDisplay|WebCamCapture|FaceRecognitionPCA|ANPR2|TelraVikExample|CameraNetwork|FaceRecognition [args]"; exit 2 ;;
esac
NAME="$1"
shift
EXE="$ROOT/$DIR/bin/Debug/net48/$NAME.exe"
if [ ! -f "$EXE" ] || [ -n "$(find "$ROOT" -name '*.cs' -newer "$EXE" -not -path '*/obj/*' | head -1)" ]; then
    ensure_packages
    (cd "$ROOT" && build_all >&2)
fi
if [ "$NAME" = FaceRecognition ]; then
    # The SQL Server stand-in's database: FaceRecognition.db beside the program, or in
    # SQL_DATA_DIR; made from the schema when it is missing.
    DB="${SQL_DATA_DIR:-$(dirname "$EXE")}/FaceRecognition.db"
    [ -f "$DB" ] || sqlite3 "$DB" < "$ROOT/FaceRecognition/schema.sql" > /dev/null
fi
export MONO_IOMAP=all
with_display mono "$EXE" "$@"
