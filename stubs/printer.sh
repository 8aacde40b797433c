# Stand-in for the printer, a device: a CUPS queue, made the default, that writes what it prints to /tmp/win32printer.ps.
set -e
conf=/etc/cups/cups-files.conf
grep -q '^FileDevice Yes' $conf || echo 'FileDevice Yes' >> $conf
pgrep -x cupsd > /dev/null || cupsd
lpadmin -p win32printer -E -v file:///tmp/win32printer.ps -m drv:///sample.drv/generic.ppd
lpadmin -d win32printer
