#!/usr/bin/env bash
# Builds BummerAC and runs its launcher update against python3's http.server on 127.0.0.1.
cd "$(dirname "$0")/.."
dotnet build BummerAC -nologo -v q || exit 1
OUT=BummerAC/bin/Debug/net10.0
SRV=$(mktemp -d)
PORT=18765
pass=0
fail=0
mkdir "$SRV/launcher"
python3 -m http.server $PORT --bind 127.0.0.1 --directory "$SRV" >/dev/null 2>&1 &
PID=$!
trap 'kill $PID 2>/dev/null; rm -rf "$SRV" "$OUT/BummerLauncher.exe"' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do sleep 0.2; done

# check NAME VERSION SERVE(yes/no) EXPECT(yes/no): serves VERSION (and a launcher), runs BummerAC, checks its folder
check()
{
    echo "$2" > "$SRV/launcher/version.txt"
    rm -f "$SRV/launcher/BummerLauncher.exe" "$OUT/BummerLauncher.exe"
    [ "$3" = yes ] && printf 'MZ\0\377launcher %s\n' "$RANDOM" > "$SRV/launcher/BummerLauncher.exe"
    BUMMERAC_UPDATE_URL=http://127.0.0.1:$PORT/launcher/ dotnet "$OUT/BummerAC.dll"
    code=$?
    if [ "$4" = yes ]; then cmp -s "$SRV/launcher/BummerLauncher.exe" "$OUT/BummerLauncher.exe"; else [ ! -e "$OUT/BummerLauncher.exe" ]; fi
    if [ $? = 0 ] && [ $code = 0 ]; then pass=$((pass + 1)); echo "ok: $1"; else fail=$((fail + 1)); echo "FAIL: $1 (exit $code)"; fi
}

check "newer version downloads the launcher" 1.0.1 yes yes
check "same version writes nothing" 1.0.0 yes no
check "missing launcher writes nothing" 1.0.1 no no
kill $PID; wait $PID 2>/dev/null
check "server down writes nothing" 1.0.1 no no
echo "$pass passed, $fail failed"
[ $fail = 0 ]
