# Builds the program and runs it as its user does, against the stand-in printer (stubs/printer.sh).
cd "$(dirname "$0")/.."
dotnet build src/win32printer || exit 1
exe=src/win32printer/bin/Debug/net48/win32printer.exe
out=/tmp/win32printer.ps
dir=$(mktemp -d)
passed=0 failed=0
check() {
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: got '$2', wanted '$3'"; fi
}

jobs=$(lpstat -W all -o | wc -l)
mono $exe print < /dev/null
check "print without its JSON sends no job" "$(lpstat -W all -o | wc -l)" "$jobs"

gs -q -sDEVICE=pdfwrite -o $dir/doc.pdf -c '100 100 400 400 rectfill showpage 200 200 50 50 rectfill showpage'
rm -f $out
lpadmin -p other -E -v file://$dir/other.ps -m drv:///sample.drv/generic.ppd
mono $exe print "{\"path\":\"$dir/doc.pdf\"}" < /dev/null
mono $exe print "{\"path\":\"$dir/doc.pdf\",\"print\":\"other\",\"langscape\":true}" < /dev/null
for i in $(seq 60); do [ -z "$(lpstat -o)" ] && break; sleep 1; done
check "a two-page PDF prints two pages with ink, in portrait" "$(gs -q -o - -sDEVICE=inkcov $out | awk '{ n++ } $1 + $2 + $3 + $4 > 0 { k++ } END { print n + 0, k + 0 }') $(grep -a DocumentMedia $out | cut -d' ' -f3,4)" "2 2 612 792"
check "a PDF prints in landscape on the printer named" "$(grep -a DocumentMedia $dir/other.ps | cut -d' ' -f3,4)" "792 612"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
