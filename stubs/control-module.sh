#!/usr/bin/env bash
# Stand-in for the control module (a device), for tests only: serves one pseudo-terminal under the
# device name given, which Mono lists as a serial port, and answers each identity command `i`
# with the identity given followed by a NUL; given no identity, it answers nothing (a silent port).
# Usage: control-module.sh /dev/ttyUSB<n> [identity]
if [ "$1" = answer ]; then
    # Runs behind socat, reading what is written to the port one character at a time.
    while IFS= read -r -n1 command; do
        if [ "$command" = i ] && [ -n "$IDENTITY" ]; then
            printf '%s\0' "$IDENTITY"
        fi
    done
    exit
fi
export IDENTITY="$2" MODULE_SCRIPT="$0"
exec socat PTY,link="$1",rawer SYSTEM:'exec bash "$MODULE_SCRIPT" answer'
