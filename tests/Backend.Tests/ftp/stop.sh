#!/bin/sh
# Stops the servers start.sh started (by their pid files).
base=/srv/drareno-ftp
for pid in $base/etc/vsftpd.pid $base/etc/sshd.pid; do
    [ -f $pid ] && kill "$(cat $pid)" 2>/dev/null && rm -f $pid
done
exit 0
