#!/usr/bin/env bash
# Stops what run/start.sh started.
cd "$(dirname "$0")/tmp" 2>/dev/null || exit 0
[ -f nginx.pid ] && kill "$(cat nginx.pid)" 2>/dev/null
[ -f mono.pid ] && kill "$(cat mono.pid)" 2>/dev/null
[ -f licence.pid ] && kill "$(cat licence.pid)" 2>/dev/null
[ -f pay.pid ] && kill "$(cat pay.pid)" 2>/dev/null
rm -f nginx.pid mono.pid licence.pid pay.pid
exit 0
