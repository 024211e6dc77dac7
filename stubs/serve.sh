#!/usr/bin/env bash
# Stand-in for the update server: python3's http.server serving stubs/ on 127.0.0.1, port $1 (default 8000).
cd "$(dirname "$0")" && exec python3 -m http.server "${1:-8000}" --bind 127.0.0.1
