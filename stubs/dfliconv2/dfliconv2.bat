#!/bin/sh
# Stand-in for the external converter dfliconv2: runs the stand-in program beside it with Mono.
exec mono "$(dirname "$0")/dfliconv2.exe" "$@"
