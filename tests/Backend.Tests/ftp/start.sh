#!/bin/bash
# Starts, on 127.0.0.1, the servers the FTP connector tests (FtpConnectorTests) use:
#   vsftpd   port 2121  FTP and explicit FTPS (config: vsftpd.conf)
#   sshd     port 2222  SFTP                  (config: sshd_config)
# Runs as root; needs the Debian packages vsftpd and openssh-server. Login: drarenoftp /
# drareno-secret; key /srv/drareno-ftp/etc/client_key (passphrase drareno-key). Each server is
# started only when its port is not open yet; stop.sh stops both.
set -e
here=$(cd "$(dirname "$0")" && pwd)
base=/srv/drareno-ftp

id drarenoftp >/dev/null 2>&1 || useradd -M -d $base/root -s /bin/sh drarenoftp
echo 'drarenoftp:drareno-secret' | chpasswd
mkdir -p $base/root/out $base/etc /var/run/vsftpd/empty /run/sshd
chown root:root $base $base/root $base/etc
chmod 755 $base $base/root $base/etc
chown drarenoftp $base/root/out
echo drarenoftp > $base/etc/vsftpd.users

[ -f $base/etc/ftp.pem ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=127.0.0.1 \
    -keyout $base/etc/ftp.key -out $base/etc/ftp.pem 2>/dev/null
[ -f $base/etc/ssh_host_rsa_key ] || ssh-keygen -q -t rsa -b 2048 -N '' -f $base/etc/ssh_host_rsa_key
[ -f $base/etc/client_key ] || ssh-keygen -q -t rsa -b 2048 -m PEM -N 'drareno-key' -C drarenoftp -f $base/etc/client_key
cp $base/etc/client_key.pub $base/etc/authorized_keys
chmod 644 $base/etc/authorized_keys $base/etc/client_key

listening() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }

if ! listening 2121; then
    start-stop-daemon --start --background --make-pidfile --pidfile $base/etc/vsftpd.pid \
        --exec /usr/sbin/vsftpd -- "$here/vsftpd.conf"
fi
if ! listening 2222; then
    /usr/sbin/sshd -f "$here/sshd_config"
fi
for i in 1 2 3 4 5 6 7 8 9 10; do
    if listening 2121 && listening 2222; then exit 0; fi
    sleep 0.5
done
echo "FTP/SFTP test servers did not start (ports 2121, 2222)" >&2
exit 1
